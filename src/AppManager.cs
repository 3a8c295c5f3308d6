/*
 * Keeps the single on-device user, id 1, in the database's user table; CreateUser inserts and
 * saves that row once if it is missing, and User looks the row up again on every access.
 */
using System.Collections;
using DRADEVO.Databases;
using DRADEVO.Databases.Data;

namespace DRADEVO
{
    public class AppManager : Singleton<AppManager>
    {
        /// <summary>
        /// 端末のユーザーは一人だけ
        /// </summary>
        public const int USER_ID = 1;

        public UserModel User => Database.I.userTable.Find(USER_ID);

        protected override void Init()
        {
            base.Init();
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Runs synchronously; it is an iterator only so callers can yield on it.
        /// </summary>
        public IEnumerator CreateUser()
        {
            if (User == null)
            {
                var user = new UserModel();
                user.id = USER_ID;
                Database.I.userTable.Insert(user);
                Database.I.userTable.Save();
            }
            yield break;
        }

        public int GetGachaPoint()
        {
            var user = User;
            // Returns 0 when no user row exists yet, for example before CreateUser has run.
            return user != null ? user.gachaPoint : 0;
        }
    }
}
