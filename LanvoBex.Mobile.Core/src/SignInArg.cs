/*
 * Immutable event data for a successful sign-in: customer id, customer type, sign type and a key
 * string, all set once in the constructor.
 */
using System;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core {
	public class SignInArg : EventArgs {
		public SignInArg(long customerId, BusinessCustomerType type, SignType signType, string signInKey) {
			CustomerId = customerId;
			Type = type;
			SignType = signType;
			SignInKey = signInKey;
		}

		public long CustomerId { get; }
		public SignType SignType { get; }
		public BusinessCustomerType Type { get; }
		public string SignInKey { get; }
	}
}
