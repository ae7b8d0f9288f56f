// Stand-in for Umbraco 8's IPublishedContent, which no registry serves here; none of its members is called.
namespace Umbraco.Core.Models.PublishedContent
{
    public interface IPublishedContent
    {
    }
}
