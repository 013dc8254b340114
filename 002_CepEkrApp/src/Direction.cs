/*
 * Declares three direction values, numbered 0 to 2 in declaration order.
 */
namespace Cep.Ekr.App
{
    public enum Direction
    {
        Ekr,
        Ekr2,
        eCommerce,
    }
}
