// Stand-in for the Umeng analytics Unity SDK (Umeng.GA): each call is printed instead of sent.
using System.Globalization;

namespace Umeng
{
    public static class GA
    {
        public enum BonusSource
        {
            宝箱钥匙奖励
        }

        public static void StartLevel(string level)
        {
            Print("StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Print("FinishLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Print("FailLevel " + level);
        }

        public static void Use(string item, int amount, double price)
        {
            Print(string.Format(CultureInfo.InvariantCulture, "Use {0} amount={1} price={2}", item, amount, price));
        }

        public static void Bonus(string item, double amount, double price, BonusSource source)
        {
            Print(string.Format(CultureInfo.InvariantCulture, "Bonus {0} amount={1} price={2} source={3}", item, amount, price, source));
        }

        private static void Print(string text)
        {
            UnityEngine.Debug.Log("[Umeng] " + text);
        }
    }
}
