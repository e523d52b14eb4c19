namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// Goods types are treated as bit flags packed into an int; a GoodsTypes value with several
    /// bits counts as present only when all its bits are set.
    /// </summary>
    public static class GoodsTypesExstension
    {
        /// <summary>
        /// 添加它自身到类型集合中
        /// </summary>
        /// <param name="self">它自身</param>
        /// <param name="addTo">添加到</param>
        public static void AddSelfTo(this GoodsTypes self, ref int addTo)
        {
            // The guard is redundant for correctness, since OR with bits already set leaves the
            // value unchanged.
            if (!ContainsSelf(self, addTo))
            {
                addTo |= (int) self;
            }
        }

        /// <summary>
        /// 从类型集合中移除它自身
        /// </summary>
        /// <param name="self">它自身</param>
        /// <param name="removeTo">从集合中移除</param>
        public static void RemoveSelfTo(this GoodsTypes self, ref int removeTo)
        {
            if (ContainsSelf(self, removeTo))
            {
                // Clears only this type's bits; other bits in the int stay as they were.
                removeTo &= ~(int) self;
            }
        }

        /// <summary>
        /// 清空类型集合
        /// </summary>
        /// <param name="typeContainers">待清空的类型集合</param>
        public static void Clear(ref int typeContainers)
        {
            // Clears only the low eight bits, so any bits above 0xFF survive; for example 0x1F3
            // becomes 0x100.
            typeContainers &= ~0xFF;
        }

        /// <summary>
        /// 判断类型集合中是否包含它自身
        /// </summary>
        /// <param name="self">它自身</param>
        /// <param name="typeContainers">待判断类型集合</param>
        /// <returns>是否包含</returns>
        public static bool ContainsSelf(this GoodsTypes self, int typeContainers) => (typeContainers & (int) self) == (int) self;
    }
}
