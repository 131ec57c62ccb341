/*
 * Enum of resource file kinds with fixed numeric values.
 */
namespace DalsaVel
{
    public enum FileTypeEnum
    {
        Html = 1,
        Js = 2,
        Css = 3,
        Image = 4,
        Icon = 5,
        Font = 6,
        Json = 7,
        Other =100
    }
}
