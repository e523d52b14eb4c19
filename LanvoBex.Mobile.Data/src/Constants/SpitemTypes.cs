namespace LanvoBex.Mobile.Data.Constants
{
    /// <summary>
    /// Display item type ids. Each comment carries its number, so update both together.
    /// </summary>
    public class SpitemTypes
    {
        /// <summary>
        /// 鱼缸、垃圾桶50203复合式端架
        /// </summary>
        public const long Compost = 50203;

        /// <summary>
        ///端架50204
        /// </summary>
        public const long EndFrame = 50204;

        /// <summary>
        ///货架堆头50205
        /// </summary>
        public const long ShelfTypePackingPost = 50205;

        /// <summary>
        ///特殊进驻台架	50218
        /// </summary>
        public const long SpecialStand = 50218;

        /// <summary>
        ///箱开窗52400	
        /// </summary>
        public const long BoxCutting = 52400;
    }
}
