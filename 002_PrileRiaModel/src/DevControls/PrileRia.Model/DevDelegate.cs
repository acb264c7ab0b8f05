/*
 * Declares a parameterless delegate type returning void, matching any no-argument method.
 */
namespace PrileRia.Model
{
    public delegate void DoHandler();
}
