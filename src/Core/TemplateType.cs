/*
 * Template kinds; TaobaoTemplate sets Type to the only value, System.
 */
namespace Obremex.Download.Core
{
    public enum TemplateType
    {
        System
    }
}
