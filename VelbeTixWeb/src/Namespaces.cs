// Namespaces that the pages name only in using-directives: they hold no type of their own.
namespace VelbeTix.BLL { }
namespace VelbeTix.Web.UI { }
namespace VelbeTix.Common.Rss { }
