/*
 * Declares the file formats XML, PDF and ODF, numbered 0 to 2.
 */
namespace Cep.Ekr.App
{
    public enum FileType
    {
        XML,
        PDF,
        ODF,
    }
}
