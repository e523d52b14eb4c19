/*
 * Wraps customer type id strings in a class that converts implicitly to and from string and
 * compares by the wrapped string, so its predefined instances act as named constants. Each
 * conversion from a string creates a new instance, so references differ but Equals, == and
 * GetHashCode all go through the id: a fresh instance made from "1025" equals CpCustomerType.A.
 * CustomerTypeCode is a separate holder whose WholesaleMarket value is unrelated to
 * CpCustomerType.WholesaleMarket.
 */
using System;

namespace LanvoBex.Mobile.Data.Enums
{
    public class CustomerTypeCode
    {
        public static readonly string WholesaleMarket = "102509";

    }

    public class CpCustomerType
    {
        public static readonly CpCustomerType A = "1025";
        public static readonly CpCustomerType B = "1026";
        public static readonly CpCustomerType C = "1027";
        public static readonly CpCustomerType L = "1028";
        public static readonly CpCustomerType FoodMarket = "1081";
        public static readonly CpCustomerType WholeSaleInner = "1045";
        public static readonly CpCustomerType NationalKeySystem = "1019";
        public static readonly CpCustomerType RegionalFocusSystem = "1020";
        public static readonly CpCustomerType BranchInnerSystem = "1037";
        public static readonly CpCustomerType KeyBranchInnerSystem = "1071";
        public static readonly CpCustomerType GrainOilShop = "1227";
        public static readonly CpCustomerType FreshShop = "1073";
        public static readonly CpCustomerType ConvenienceShop = "1226";
        public static readonly CpCustomerType FarmersMarket = "1225";
        public static readonly CpCustomerType WholesaleMarket = "1261";


        private string typeId;

        public static implicit operator CpCustomerType(string typeId)
        {
            return new CpCustomerType { typeId = typeId };
        }

        /// <summary>
        /// The instance must not be null here, since its field is read directly.
        /// </summary>
        public static implicit operator string(CpCustomerType type)
        {
            return type.typeId;
        }

        public static bool operator ==(CpCustomerType left, CpCustomerType right)
        {
            // A null left side is equal only to null.
            return (((object)left) != null) ? left.Equals(right) : ((object)right) == null;
        }

        public static bool operator !=(CpCustomerType left, CpCustomerType right)
        {
            // A null left side is unequal to any non-null right side.
            return (((object)left) != null) ? !left.Equals(right) : ((object)right) != null; ;
        }

        /// <summary>
        /// A null argument, or any argument that is not a CpCustomerType (a bare string included),
        /// is unequal; two instances wrapping null ids are equal, because static string.Equals
        /// accepts nulls.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CpCustomerType other)) return false;

            return string.Equals(this.typeId, other.typeId);
        }

        /// <summary>
        /// ToString and GetHashCode both need a non-null id.
        /// </summary>
        public override string ToString()
        {
            return typeId.ToString();
        }

        public override int GetHashCode()
        {
            return typeId.GetHashCode();
        }
    }
}
