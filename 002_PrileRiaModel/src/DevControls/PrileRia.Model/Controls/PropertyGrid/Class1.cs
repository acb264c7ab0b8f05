/*
 * Declares an empty internal class with no members, fields or methods.
 */
namespace PrileRia.Model.Controls.PropertyGrid {
    class Class1 {
    }
}
