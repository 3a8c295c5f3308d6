/*
 * Runs commands and keeps undo and redo stacks for object editing. Construct must be called first
 * with the current factory and container, and it also empties both stacks. Create builds a command
 * through reflection and passes in the factory and container when a constructor asks for them.
 * Handle runs a command and, when history is on and the command enables itself, pushes it onto
 * undo and clears redo. Undo and Redo move the last command between the two stacks. Every change
 * raises onChanged for listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;

namespace DRADEVO.Game
{
    public class CommandManager : Singleton<CommandManager>
    {
        private ObjectFactory m_Factory;
        private ObjectContainer m_Container;

        private readonly List<Command> m_UndoList = new List<Command>();
        private readonly List<Command> m_RedoList = new List<Command>();

        public bool EnablesHistory { get; set; } = true;

        public event Action onChanged;

        public void Construct(ObjectFactory factory, ObjectContainer container)
        {
            m_Factory = factory;
            m_Container = container;
            m_UndoList.Clear();
            m_RedoList.Clear();
        }

        /// <summary>
        /// Factory、Containerを受け取るコンストラクタがあればそれで作る
        /// </summary>
        public T Create<T>() where T : Command
        {
            // Constructors are tried from most to fewest parameters, so one taking ObjectContainer
            // wins over the parameterless one. A parameter of any other type resolves to null and
            // rules that constructor out, and so do factory or container parameters before
            // Construct has set them.
            IEnumerable<ConstructorInfo> constructors = typeof(T).GetConstructors()
                .OrderByDescending(constructor => constructor.GetParameters().Length);
            foreach (ConstructorInfo constructor in constructors)
            {
                object[] arguments = constructor.GetParameters().Select(parameter => Resolve(parameter.ParameterType)).ToArray();
                // A parameterless constructor always passes, since All is true on an empty array.
                if (arguments.All(argument => argument != null))
                {
                    return (T)constructor.Invoke(arguments);
                }
            }
            // Reached only when no public constructor could be given all its arguments.
            return Activator.CreateInstance<T>();
        }

        private object Resolve(Type type)
        {
            if (type == typeof(ObjectFactory))
            {
                return m_Factory;
            }
            if (type == typeof(ObjectContainer))
            {
                return m_Container;
            }
            return null;
        }

        public void Handle(Command command)
        {
            // The command runs even when it is not recorded, for example a position change whose
            // start and end are equal.
            command.Invoke();
            if (EnablesHistory && command.Enables())
            {
                m_UndoList.Add(command);
                // Recording a new command discards the redo branch.
                m_RedoList.Clear();
            }
            onChanged?.Invoke();
        }

        public bool CanUndo()
        {
            return m_UndoList.Count > 0;
        }

        public bool CanRedo()
        {
            return m_RedoList.Count > 0;
        }

        public void Undo()
        {
            if (!CanUndo())
            {
                return;
            }
            // 実行中に別のコマンドが走ってもよいように先に取り出しておく
            Command command = m_UndoList[m_UndoList.Count - 1];
            m_UndoList.RemoveAt(m_UndoList.Count - 1);
            command.Undo();
            m_RedoList.Add(command);
            onChanged?.Invoke();
        }

        public void Redo()
        {
            if (!CanRedo())
            {
                return;
            }
            // Taken off the stack before running, in the same order as Undo.
            Command command = m_RedoList[m_RedoList.Count - 1];
            m_RedoList.RemoveAt(m_RedoList.Count - 1);
            command.Redo();
            m_UndoList.Add(command);
            onChanged?.Invoke();
        }
    }
}
