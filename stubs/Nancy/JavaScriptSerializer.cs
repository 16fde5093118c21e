// Stand-in for Nancy.Json.JavaScriptSerializer from the Nancy package, which no registry here
// serves. The connector only constructs it and never calls a member, so it holds nothing.
namespace Nancy.Json
{
    public class JavaScriptSerializer
    {
    }
}
