/*
 * Static helpers for provider-neutral parameters and for reading values that may be database null
 * from data records, boxed values and XML attributes. The getPossibleNull family turns a null into
 * a default (false, zero or an empty string), so a null cannot be told apart from a real zero; the
 * getNullable family returns a C# null instead. Every reader helper looks the column up by name,
 * so an unknown name makes GetOrdinal throw before any null test.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml;

namespace BrazilFootballGameDomainModel.Helper
{
    public class DatabaseHelper
    {
        /// <summary>
        /// Builds the parameter through the command itself, so it has the provider's own type, and
        /// stores the value unchanged; callers that want database null use AddNullValue, as
        /// UserRepository.Insert does for empty strings.
        /// </summary>
        public static void AddWithValue(IDbCommand command, string parameterName, object parameterValue, DbType dbType)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = dbType;
            parameter.Value = parameterValue;
            command.Parameters.Add(parameter);
        }

        public static void AddNullValue(IDbCommand command, string parameterName, DbType dbType)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = dbType;
            parameter.Value = DBNull.Value;

            // IDataParameter only exposes IsNullable for reading, so the flag can be set only when
            // the provider's parameter derives from DbParameter; otherwise it is left as it is.
            var dbParameter = parameter as DbParameter;
            if (dbParameter != null)
            {
                dbParameter.IsNullable = true;
            }

            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Reads the column as a byte and treats any value of 1 or more as true, e.g. 2 gives true
        /// and 0 gives false; a null also gives false.
        /// </summary>
        public static bool getPossibleNull(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return false;
            }
            return reader.GetByte(reader.GetOrdinal(column)) >= 1;
        }

        public static bool getPossibleNullBool(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return false;
            }
            return reader.GetBoolean(reader.GetOrdinal(column));
        }

        public static int getPossibleNullInt(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return 0;
            }
            return reader.GetInt32(reader.GetOrdinal(column));
        }

        public static double getPossibleNullDouble(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return 0d;
            }
            return reader.GetDouble(reader.GetOrdinal(column));
        }

        public static decimal getPossibleNullDecimal(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return 0m;
            }
            return reader.GetDecimal(reader.GetOrdinal(column));
        }

        /// <summary>
        /// Returns an empty string for null, whereas getNullableString below returns null for the
        /// same row.
        /// </summary>
        public static string getPossibleNullString(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return string.Empty;
            }
            return reader.GetString(reader.GetOrdinal(column));
        }

        /// <summary>
        /// Resolves the ordinal once and returns a C# null for a database null, so the caller can
        /// tell it from a real zero.
        /// </summary>
        public static decimal? getNullableDecimal(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetDecimal(ordinal);
        }

        public static Guid? getNullableGuid(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetGuid(ordinal);
        }

        public static DateTime? getNullableDateTime(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetDateTime(ordinal);
        }

        public static float? getNullableFloat(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetFloat(ordinal);
        }

        public static double? getNullableDouble(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetDouble(ordinal);
        }

        public static bool? getNullableBoolean(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetBoolean(ordinal);
        }

        /// <summary>
        /// Only DBNull.Value maps to null; the unboxing cast then needs exactly a boxed decimal, so
        /// a boxed double or a null reference throws.
        /// </summary>
        public static decimal? getNullableDecimal(object value)
        {
            if (value == DBNull.Value)
            {
                return null;
            }
            return (decimal)value;
        }

        /// <summary>
        /// Same rule for int: a boxed long or short fails the unboxing cast even when its value
        /// fits.
        /// </summary>
        public static int? getNullableInt(object value)
        {
            if (value == DBNull.Value)
            {
                return null;
            }
            return (int)value;
        }

        public static int? getNullableInt(IDataRecord reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            return reader.GetInt32(ordinal);
        }

        /// <summary>
        /// A missing or empty attribute gives null; any other text goes through Convert.ToInt32,
        /// which throws FormatException for non-numeric text.
        /// </summary>
        public static int? getNullableInt(XmlNode node, string column)
        {
            var attribute = node.Attributes[column];
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return null;
            }
            return Convert.ToInt32(node.Attributes[column].Value);
        }

        public static decimal? getNullableDecimal(XmlNode node, string column)
        {
            var attribute = node.Attributes[column];
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return null;
            }
            return Convert.ToDecimal(node.Attributes[column].Value);
        }

        public static bool? getNullableBoolean(XmlNode node, string column)
        {
            var attribute = node.Attributes[column];
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return null;
            }

            string value = node.Attributes[column].Value;
            // A one-character value is read as a number, so "1" gives true, "0" gives false and
            // "t" throws; longer values must be "true" or "false" in any letter case, so "10"
            // throws FormatException.
            if (value.Length == 1)
            {
                return Convert.ToBoolean(Convert.ToInt32(value));
            }
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Unlike getPossibleNullString, a database null comes back as null; UserRepository uses it
        /// for the optional headImageUrl.
        /// </summary>
        public static string getNullableString(IDataRecord reader, string column)
        {
            if (reader.IsDBNull(reader.GetOrdinal(column)))
            {
                return null;
            }
            return reader.GetString(reader.GetOrdinal(column));
        }
    }
}
