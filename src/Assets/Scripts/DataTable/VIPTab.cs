/*
 * Holds table data as plain public fields with no behaviour: VIPTab wraps an array of VIP rows,
 * each a flat set of integers.
 */
namespace Assets.Scripts.DataTable
{
    public class VIPTab
    {
        public class VIP
        {
            public int level;
            public int exp;
            public int coin;
            public int jewels;
            public int item1;
            public int num1;
            public int item2;
            public int num2;
            public int item3;
            public int num3;
            public int maxheart;
        }

        /// <summary>
        /// Null until something assigns it.
        /// </summary>
        public VIP[] VIPDatas;
    }
}
