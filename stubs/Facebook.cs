// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt: Home.cs only names its namespace.
namespace Facebook.Unity
{
    public static class FB { }
}
