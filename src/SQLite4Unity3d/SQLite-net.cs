/*
 * Defines the exceptions raised for SQLite errors, each carrying the SQLite3 result code along
 * with the message. Constructors are protected, so instances come from the static New factories.
 * The not-null subclass can also list the mapped columns that are non-nullable but hold null on
 * the offending object.
 */
namespace SQLite4Unity3d {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	
	#pragma warning disable 1591
	
    public class SQLiteException : Exception
    {
        protected SQLiteException(SQLite3.Result r,string message) : base(message)
        {
            Result = r;
        }

        public SQLite3.Result Result { get; private set; }

        public static SQLiteException New(SQLite3.Result r, string message)
        {
            return new SQLiteException(r, message);
        }
    }

    public class NotNullConstraintViolationException : SQLiteException
    {
        protected NotNullConstraintViolationException(SQLite3.Result r, string message)
            : this(r, message, null, null)
        {

        }

        protected NotNullConstraintViolationException(SQLite3.Result r, string message, TableMapping mapping, object obj)
            : base(r, message)
        {
            if (mapping != null && obj != null)
            {
                // The LINQ query is deferred, so each enumeration of Columns reads the object's
                // current values. Without a mapping or an object, Columns stays null.
                Columns = from c in mapping.Columns
                          where !c.IsNullable && c.GetValue(obj) == null
                          select c;
            }
        }

        public IEnumerable<TableMapping.Column> Columns { get; protected set; }

        /// <summary>
        /// The new modifier hides the base New, so this overload returns the subclass type.
        /// </summary>
        public static new NotNullConstraintViolationException New(SQLite3.Result r, string message)
        {
            return new NotNullConstraintViolationException(r, message);
        }

        public static NotNullConstraintViolationException New(SQLite3.Result r, string message, TableMapping mapping, object obj)
        {
            return new NotNullConstraintViolationException(r, message, mapping, obj);
        }

        public static NotNullConstraintViolationException New(SQLiteException exception, TableMapping mapping, object obj)
        {
            return new NotNullConstraintViolationException(exception.Result, exception.Message, mapping, obj);
        }
    }
}
