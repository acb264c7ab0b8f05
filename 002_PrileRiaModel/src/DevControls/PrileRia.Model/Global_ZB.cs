/*
 * Holds one static Project reference shared by all callers; it stays null until some code assigns
 * it.
 */
using PrileRia.Model.EntityZB;

namespace PrileRia.Model.ZB
{
    public static class Global_ZB
    {
        public static Project _Project;
    }
}
