/*
 * A quota query's outcome: a code ("0" on failure), a message and JSON info.
 */
using Newtonsoft.Json.Linq;

namespace SplitExcel
{
    public class Result
    {
        public string code;
        public string message;
        public JToken info;
    }
}
