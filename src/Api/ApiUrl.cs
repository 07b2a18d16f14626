using Obralix.Properties;

namespace Obralix.Api
{
    public static class ApiUrl
    {
        // The service's fixed address; a field, so a test can point it elsewhere.
        public static string SERVER_ADD = Settings.Default.serverAddress;

        public const string PANEL = "/panel";
        public const string LOGIN = "/auth/login";
        public const string NODES = "/user/nodes";
    }
}
