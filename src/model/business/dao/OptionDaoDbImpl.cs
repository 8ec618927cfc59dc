/*
 * Persists OptionModel directly as its own table row through the _connection inherited from
 * EntityDao, with no JSON encoding or encryption. Update and Insert log any exception as an error
 * and call Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.options;
using com.garlator.utils.logger;

namespace com.garlator.model.business.dao
{
    public class OptionDaoDbImpl : EntityDao, IOptionDAO
    {
        public OptionModel Load()
        {
            // Returns null on an empty table; unlike the encrypted DAOs, nothing is dereferenced,
            // so no exception follows.
            return _connection.Table<OptionModel>().FirstOrDefault();
        }

        public void Update(OptionModel theSessionModel)
        {
            try
            {
                _connection.Update(theSessionModel);
            }
            catch (Exception updateException)
            {
                LoggerUtils.Instance.LogError(updateException.ToString());
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(OptionModel theSessionModel)
        {
            // Stays -1 if Insert throws; otherwise the cast result of _connection.Insert is
            // returned.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(theSessionModel);
            }
            catch (Exception insertException)
            {
                LoggerUtils.Instance.LogError(insertException.ToString());
            }
            finally
            {
                _connection.Commit();
               
            }
            return insertId;
        }
    }
}
