/*
 * Plain data holder with two public path strings and a boolean result flag, all starting null or
 * false.
 */
using System;

namespace EV700Manager.Main
{
    public class paramSet
    {
        public String file1path;
        public String file2path;

        public bool result;

    }
}
