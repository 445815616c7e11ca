// Stand-in for the Owin package's IAppBuilder (no registry serves it here); Startup calls none of its members.
namespace Owin
{
    public interface IAppBuilder
    {
    }
}
