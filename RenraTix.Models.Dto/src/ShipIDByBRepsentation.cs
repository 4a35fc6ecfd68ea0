/*
 * Reply for a paged ship-id query: code and msg wrap ShipIDByB, whose list holds ids and whose
 * paging values total, size, current and offset are all strings.
 */
using System.Collections.Generic;

namespace RenraTix.Models.Dto
{
    public class ShipIDByBRepsentation
    {
        public string code { get; set; }

        public ShipIDByB data { get; set; }

        public string msg { get; set; }
    }
    public class ShipIDByB
    {
        public List<string> list { get; set; }

        public string total { get; set; }

        public string size { get; set; }

        public string current { get; set; }

        public string offset { get; set; }

    }
}
