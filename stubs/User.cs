// Plain stand-in for the maker's sign-in keep-alive service (Obremex.Framework.WebServiceCaller.User).
// It sends nothing over the network.
namespace Obremex.Framework.WebServiceCaller
{
    public class User
    {
        public static readonly User Instance = new User();

        public string Pump(string token)
        {
            return string.IsNullOrEmpty(token) ? "input_valid" : "success";
        }
    }
}
