/*
 * Enum that tags a charset meta tag as HTML4 or HTML5 style.
 */
namespace DalsaVel
{
    internal enum CodeTypeEnum {Html4=4, Html5=5 }
}
