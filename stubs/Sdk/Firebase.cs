// Stand-in for the Firebase Analytics Unity SDK: events are printed instead of sent.
using System.Globalization;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;

        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, long value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name + "=" + System.Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";
        public const string EventLevelStart = "level_start";
        public const string EventLevelEnd = "level_end";
        public const string EventSpendVirtualCurrency = "spend_virtual_currency";
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string ParameterLevelName = "level_name";
        public const string ParameterSuccess = "success";
        public const string ParameterItemName = "item_name";
        public const string ParameterVirtualCurrencyName = "virtual_currency_name";
        public const string ParameterValue = "value";

        /// <summary>
        /// Only these two overloads exist, and the SDK's LogEvent overloads that take a single
        /// parameter name with a string, long or double value are absent.
        /// </summary>
        public static void LogEvent(string name)
        {
            LogEvent(name, new Parameter[0]);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            UnityEngine.Debug.Log(string.Join(" ", new[] { "[Firebase]", name }.Concat(parameters.Select(p => p.ToString()))));
        }
    }
}
