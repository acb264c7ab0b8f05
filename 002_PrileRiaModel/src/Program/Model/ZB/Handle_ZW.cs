/*
 * Declares an internal class whose only member is an empty public constructor.
 */
using System.Windows.Forms;
using PrileRia.Model.EntityZB;
using PrileRia.Model.Splash;

namespace PrileRia.Model.ZB
{
    internal class Handle_ZW
    {

        public Handle_ZW()
        { 
        
        }
    }

    
    

    
      

    }
