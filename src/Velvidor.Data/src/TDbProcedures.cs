/*
 * Calls a stored procedure through the TDb context. It builds SqlParameters from nullable inputs,
 * runs one EXEC statement with ExecuteSqlRawAsync, and then copies the output values back into
 * OutputParameter holders. Callers create the holders, pass them in, and read Value only after the
 * awaited call returns; reading earlier throws.
 */
using System.Data;
using Microsoft.Data.SqlClient;

namespace Velvidor.Data
{
    /// <summary>The stored procedures of TDb that code calls through <see cref="TDb.Procedures"/>.</summary>
    public class TDbProcedures
    {
        /// <summary>
        /// The context is supplied by the caller and is never disposed here.
        /// </summary>
        private readonly TDb _context;

        public TDbProcedures(TDb context) => _context = context;

        /// <summary>[VClass].[VClassProviderLoad]: the least loaded enabled provider for a session at DateStart lasting Duration minutes.</summary>
        public virtual async Task<int> VClassProviderLoadAsync(DateTime? DateStart, int? Duration, OutputParameter<int?> ProviderId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // InputOutput, so the holder's current _value is sent in as well as read back. A null
            // holder or a null value sends DBNull.
            var providerId = new SqlParameter { ParameterName = "ProviderId", Direction = ParameterDirection.InputOutput, Value = ProviderId?._value ?? Convert.DBNull, SqlDbType = SqlDbType.Int };
            // Receives the procedure's RETURN status through the "EXEC @returnValue =" form of the
            // command text.
            var result = new SqlParameter { ParameterName = "returnValue", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
            // Each ParameterName must match an @ placeholder in the command text below.
            var parameters = new[]
            {
                new SqlParameter { ParameterName = "DateStart", Value = DateStart ?? Convert.DBNull, SqlDbType = SqlDbType.DateTime },
                new SqlParameter { ParameterName = "Duration", Value = Duration ?? Convert.DBNull, SqlDbType = SqlDbType.Int },
                providerId,
                result,
            };
            // Output parameters are filled only once execution finishes, which is why they are
            // read after this await.
            var rows = await _context.Database.ExecuteSqlRawAsync("EXEC @returnValue = [VClass].[VClassProviderLoad] @DateStart, @Duration, @ProviderId OUTPUT", parameters, cancellationToken);
            // A DBNull result becomes default through SetValue, so ProviderId reads null when no
            // provider was returned.
            ProviderId?.SetValue(providerId.Value);
            returnValue?.SetValue(result.Value);
            // Returns the row count from ExecuteSqlRawAsync, not the provider id; callers take the
            // id from ProviderId.Value.
            return rows;
        }
    }

    /// <summary>An output parameter of a stored procedure; Value is read after the call.</summary>
    public class OutputParameter<TValue>
    {
        /// <summary>
        /// Separates "never set" from a real default value, such as null or 0.
        /// </summary>
        private bool _valueSet;
        /// <summary>
        /// Public, so a caller can seed the value that an InputOutput parameter sends in.
        /// </summary>
        public TValue _value;

        public TValue Value => _valueSet ? _value : throw new InvalidOperationException("Value not set.");

        /// <summary>
        /// Internal, so only this assembly can fill the holder.
        /// </summary>
        internal void SetValue(object value)
        {
            _valueSet = true;
            // Null and DBNull map to default(TValue). For example, DBNull gives null in an
            // OutputParameter<int?> and 0 in an OutputParameter<int>, while a boxed 5 unboxes to
            // 5. A boxed type other than TValue makes the cast throw InvalidCastException.
            _value = value is null || Convert.IsDBNull(value) ? default : (TValue)value;
        }
    }
}
