/*
 * Persisted user records, keyed by the user's id for Find and FindAll.
 */
using System;
using DRADEVO.Databases.Data;

namespace DRADEVO.Databases
{
    [Serializable]
    public class UserTable : UpdatableTable<UserModel, int>
    {
        protected override int GetKey(UserModel record)
        {
            return record.id;
        }
    }
}
