using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Component.Enums
{
    /// <summary>
    /// 功能编码链：从模块到功能逐级向下的编码路径，例如 模块 -> 页面 -> 功能。
    /// 写法：Parent.Clone(true).TNext(code).Completed，Clone 复制父链，TNext 在链尾追加一级，
    /// Completed 回到链首。枚举时从链首到链尾依次给出每一级的编码。
    /// </summary>
    public class FunctionalCodeChain : IEnumerable<FunctionalCodes>
    {
        public FunctionalCodeChain(FunctionalCodes code)
        {
            Code = code;
        }

        /// <summary>
        /// 当前这一级的编码
        /// </summary>
        public FunctionalCodes Code { get; }

        public FunctionalCodeChain Previous { get; private set; }

        public FunctionalCodeChain Next { get; private set; }

        /// <summary>
        /// 链首（最上一级）
        /// </summary>
        public FunctionalCodeChain Completed
        {
            get
            {
                var head = this;
                while (head.Previous != null)
                {
                    head = head.Previous;
                }

                return head;
            }
        }

        /// <summary>
        /// 链尾（最下一级）
        /// </summary>
        public FunctionalCodeChain Last
        {
            get
            {
                var tail = this;
                while (tail.Next != null)
                {
                    tail = tail.Next;
                }

                return tail;
            }
        }

        /// <summary>
        /// 复制：deep 为 true 时复制整条链，否则只复制当前这一级；返回副本的链尾，原链不变
        /// </summary>
        public FunctionalCodeChain Clone(bool deep)
        {
            if (!deep)
            {
                return new FunctionalCodeChain(Code);
            }

            FunctionalCodeChain tail = null;
            foreach (var code in this)
            {
                tail = tail == null ? new FunctionalCodeChain(code) : tail.TNext(code);
            }

            return tail;
        }

        /// <summary>
        /// 在链尾追加下一级编码，返回新的链尾
        /// </summary>
        public FunctionalCodeChain TNext(FunctionalCodes code)
        {
            var tail = Last;
            var next = new FunctionalCodeChain(code) { Previous = tail };
            tail.Next = next;
            return next;
        }

        public static implicit operator FunctionalCodeChain(FunctionalCodes code) => code == null ? null : new FunctionalCodeChain(code);

        public IEnumerator<FunctionalCodes> GetEnumerator()
        {
            for (var node = Completed; node != null; node = node.Next)
            {
                yield return node.Code;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => string.Join(".", this.Select(c => c.Code));
    }
}
