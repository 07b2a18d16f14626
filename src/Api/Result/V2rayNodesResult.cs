/*
 * Holds the node-list reply as Json.NET fills it, matching these public fields to the JSON keys of
 * the same name.
 */
using System.Collections.Generic;

namespace Obralix.Api.Result
{
    public class V2rayNodesResult
    {
        public int ret;
        public List<string> links;
        // The links, one a line.
        public string data;
        public int error_code;
        public string msg;
    }
}
