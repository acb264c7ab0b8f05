/*
 * Declares ZB_Show, whose parameterless OpenTB method has an empty body.
 */
using System.Windows.Forms;
                
namespace PrileRia.Model.TB.ZBFile
{
    public class ZB_Show
    {
        public void OpenTB()
        {
        }
    }
}
