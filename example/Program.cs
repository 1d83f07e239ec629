/*
 * Prints lookups from a name/value tuple list through the GetValue extensions, showing typed
 * conversion, a string form and a missing name.
 */
using System;
using System.Collections.Generic;

var pares = new List<(string name, object value)>
{
    ("Port", "8080"),
    ("Day", "Friday"),
    ("Host", "localhost"),
};

Console.WriteLine($"GetValue<int>(\"Port\"): {pares.GetValue<int>("Port")}");
Console.WriteLine($"GetValue<DayOfWeek>(\"Day\"): {pares.GetValue<DayOfWeek>("Day")}");
// The name differs in case from the stored "Host".
Console.WriteLine($"GetValue(\"HOST\"): {pares.GetValue("HOST")}");
Console.WriteLine($"GetValueAsString(\"Port\"): {pares.GetValueAsString("Port")}");
Console.WriteLine($"GetValue(\"Missing\") is null: {pares.GetValue("Missing") == null}");
