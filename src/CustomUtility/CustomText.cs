using UnityEngine;

namespace CustomUtility
{
    public static class CustomText
    {

        public static string GetCustomText()
        {
            System.Random random = new System.Random();
            System.DateTime pass1970 = new System.DateTime(1970, 1, 8, 0, 0, 0, System.DateTimeKind.Utc);
            double unixTimeStampNow = (System.DateTime.UtcNow - pass1970).TotalSeconds;

            // Three hex parts are joined by '-': whole seconds since the reference moment, play
            // time in microseconds, and a random number below 1e9.
            string sendText = string.Format("{0:X}", System.Convert.ToInt32(unixTimeStampNow)) + "-" + string.Format("{0:X}", System.Convert.ToInt64(Time.time*1000000f)) + "-" + string.Format("{0:X}", random.Next(1000000000));

            return sendText;
        }
        
    }
}
