/*
 * Holds two static string-to-int dictionaries, which stay null until some code assigns them.
 */
using System.Collections.Generic;

internal sealed class LookupTables
{
   internal static Dictionary<string, int> KeyIndexes;
   internal static Dictionary<string, int> AltKeyIndexes;
}
