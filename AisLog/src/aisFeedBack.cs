/*
 * Supplies two fixed feedback addresses, as a new array on every read.
 */
namespace AisLog
{
    public class aisFeedBack
    {
        public static string[] Adresses
        {
            get
            {
                return new string[] { "developer@feedback.example", "support@feedback.example" };
            }
        }
    }
}
