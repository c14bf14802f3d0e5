// A namespace that Permissions.cs names only in a using-directive: it holds no type of its own.
namespace VelbeTix.Web.UI { }
