/*
 * Holds a numeric status code and a list of message strings.
 */
using System;
using System.Collections.Generic;

namespace Melbelix.Class
{
    public class info
    {
        public int statuscode { get; set; }
        public List<String> messages { get; set;}
    }
}
