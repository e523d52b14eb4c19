using System;

namespace LanvoBex.Mobile.Component.Enums
{
    /// <summary>
    /// 功能编码：权限树上一个节点的编码，与字符串互相转换
    /// </summary>
    public class FunctionalCodes : IEquatable<FunctionalCodes>
    {
        public string Code { get; }

        public FunctionalCodes(string code)
        {
            Code = code;
        }

        public static explicit operator FunctionalCodes(string code) => code == null ? null : new FunctionalCodes(code);

        public static implicit operator string(FunctionalCodes code) => code?.Code;

        public static bool operator ==(FunctionalCodes left, FunctionalCodes right) => Equals(left, right);

        public static bool operator !=(FunctionalCodes left, FunctionalCodes right) => !Equals(left, right);

        public bool Equals(FunctionalCodes other) => !(other is null) && string.Equals(Code, other.Code);

        public override bool Equals(object obj) => obj is FunctionalCodes other && Equals(other);

        public override int GetHashCode() => Code?.GetHashCode() ?? 0;

        public override string ToString() => Code;
    }
}
