/*
 * Describes one character in the master data; its icon comes from HumanFactory by casting Id to
 * HumanType, and is null when no factory instance exists.
 */
using System;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;

namespace DRADEVO.Databases
{
    /// <summary>
    /// キャラクター (IdはHumanTypeの値)
    /// </summary>
    [Serializable]
    public class HumanRow : Row
    {
        [SerializeField] private int id;
        [SerializeField] private string name;

        public int Id => id;
        public string Name => name;

        public Texture LoadIcon()
        {
            var factory = HumanFactory.I;
            return factory != null ? factory.GetIcon((HumanType)id) : null;
        }
    }
}
