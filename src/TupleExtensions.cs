/*
 * Reads named values from a sequence of (name, value) pairs and can convert them to a requested
 * type. GetValue returns the value of the first pair whose name matches, ignoring case. The
 * generic overload passes that object to PrepareValue, which unwraps Nullable targets and calls
 * ChangeType. Conversion failures are swallowed and come back as null or default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

public static class TupleExtensions
{
    /// <summary>
    /// Tries, in order, an enum lookup, TimeSpan parsing, then the type's TypeDescriptor converter
    /// or Convert.ChangeType. It returns null when no attempt succeeds.
    /// </summary>
    private static object? ChangeType(object? value, Type conversionType)
    {
        if (value == null)
        {
            return null;
        }

        object? retorno = null;

        try
        {
            if (conversionType.IsEnum)
            {
                // For example, "3" becomes 3. First throws when no defined member equals it, and
                // the outer catch then retries with the type's converter.
                int enumValue = Convert.ToInt32(value);

                retorno = Enum.GetValues(conversionType)
                             .Cast<int>()
                             .Where(enun => enun == enumValue)
                             .First();
            }
            else if (conversionType == typeof(TimeSpan) || conversionType == typeof(TimeSpan?))
            {
                // Text is parsed as a duration, so a span of a day or more keeps its days.
                if (TimeSpan.TryParse(value.ToString(), out var timeSpanValue))
                {
                    retorno = timeSpanValue;
                }
            }
            else
            {
                var converter = TypeDescriptor.GetConverter(conversionType);

                // The converter is used when it accepts the source type, such as string to int
                // through the Int32 converter. Otherwise Convert.ChangeType handles IConvertible
                // pairs such as long to int.
                if (converter?.CanConvertFrom(value.GetType()) == true)
                {
                    try
                    {
                        retorno = converter.ConvertFrom(value);
                    }
                    catch
                    {
                        //Fazer nada
                    }
                }
                else
                {
                    retorno = Convert.ChangeType(value, conversionType);
                }
            }
        }
        catch
        {
            // This is reached when the enum lookup or Convert.ChangeType throws. A second failure
            // here leaves retorno null.
            var converter = TypeDescriptor.GetConverter(conversionType);
            if (converter?.CanConvertFrom(value.GetType()) == true)
            {
                try
                {
                    retorno = converter.ConvertFrom(value);
                }
                catch
                {
                    //Fazer nada
                }
            }
        }

        return retorno;
    }

    private static T? PrepareValue<T>(object? value)
    {
        // Database nulls are treated like missing values.
        if (value == null || value == DBNull.Value)
        {
            return default;
        }

        // Nullable targets convert through their underlying type, so int? with "42" converts as
        // int and yields 42.
        Type tipo = (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        T? valor;

        try
        {
            if (tipo.IsEnum)
            {
                // Enum.Parse accepts a member name or numeric text, so a stored 2 is parsed from
                // "2".
                valor = (T)Enum.Parse(tipo, value.ToString());
            }
            else
            {
                // A string target is reached through ToString, so 5 becomes "5".
                valor = tipo.FullName.Equals(typeof(string).FullName)
                    ? (T?)ChangeType(value.ToString(), tipo)
                    : (T?)ChangeType(value, tipo);
            }
        }
        catch
        {
            // Any parse or cast failure yields default instead of an exception.
            valor = default;
        }

        return valor;
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <typeparam name="T">The type of the t.</typeparam>
    /// <param name="enumerable">The enumerable.</param>
    /// <param name="name">The name.</param>
    /// <returns>T.</returns>
    public static T? GetValue<T>(this IEnumerable<(string name, object value)> enumerable, string name) =>
        PrepareValue<T>(GetValue(enumerable, name));

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="enumerable">The enumerable.</param>
    /// <param name="name">The name.</param>
    /// <returns>System.Object.</returns>
    /// <exception cref="System.ArgumentException">'name' cannot be null or empty. - name</exception>
    public static object? GetValue(this IEnumerable<(string name, object value)> enumerable, string name)
    {
        if (enumerable == null)
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("'name' cannot be null or empty.", nameof(name));
        }

        // With no match, FirstOrDefault returns a default tuple, so the value returned is null.
        var tmpConfig = enumerable.FirstOrDefault(w => w.name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

        return tmpConfig.value;
    }

    /// <summary>
    /// Gets the value as string.
    /// </summary>
    /// <param name="enumerable">The enumerable.</param>
    /// <param name="name">The name.</param>
    /// <returns>System.String.</returns>
    public static string GetValueAsString(this IEnumerable<(string name, object value)> enumerable, string name) =>
        GetValue(enumerable, name)?.ToString() ?? "";
}
