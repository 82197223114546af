using System.Collections.Generic;

namespace Core
{
    public class VtsInfo
    {
        private string path;
        /// <summary>
        /// Title sets read from path, in the order they were stored.
        /// </summary>
        private List<VtsStruct> titleSets;
    }
}
