// Stand-in for Nancy.Json.JavaScriptSerializer from the Nancy package, which no registry here
// serves. The connector names the Nancy namespaces in using directives only, so it holds nothing.
namespace Nancy.Json
{
    public class JavaScriptSerializer
    {
    }
}
