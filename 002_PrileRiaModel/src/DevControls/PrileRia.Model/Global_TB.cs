/*
 * Holds static state shared by all callers: one Project reference, null until assigned, and a
 * check flag that starts false.
 */
using PrileRia.Model.EntityTB;

namespace PrileRia.Model.TB
{
    public static class Global_TB
    {
        public static Project _Project;

        public static bool IsNeedCheck = false;
    }
}
