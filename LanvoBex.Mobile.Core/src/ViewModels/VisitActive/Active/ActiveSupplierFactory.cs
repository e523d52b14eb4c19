/*
 * Maps each of five customer categories to a function that builds an IActiveSupplier for one
 * customer id, and shares one lazily built instance through Current. The constructor fills the map
 * once. GetSupplierGeneratorFunc hands back the stored function, and each call of that function
 * with an id returns a new supplier, so no supplier is shared between callers.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class ActiveSupplierFactory
    {
        /// <summary>
        /// Backed by a Lazy created with its default mode, so the first read builds the instance
        /// once even under concurrent access. The public constructor still allows separate
        /// instances to be made.
        /// </summary>
        public static ActiveSupplierFactory Current
        {
            get
            {
                return _lazyInstance.Value;
            }
        }
        private Dictionary<MajorCustomerType, Func<long, IActiveSupplier>> _funcs
            = new Dictionary<MajorCustomerType, Func<long, IActiveSupplier>>();

        public ActiveSupplierFactory()
        {
            registFuncs();
        }

        private void registFuncs()
        {
            _funcs[MajorCustomerType.Terminal] = CreateTerminalCustomerSupplier;
            _funcs[MajorCustomerType.DalviTorTerminal] = CreateDalviTorTerminalCustomerSupplier;
            _funcs[MajorCustomerType.KACustomer] = CreateKaCustomerSupplier;
            _funcs[MajorCustomerType.HighSeasCustomer] = CreateHighSeasCustomerSupplier;
            _funcs[MajorCustomerType.SubsidiaryCustomer] = CreateSubsidiaryCustomerSupplier;
        }

        public Func<long, IActiveSupplier> GetSupplierGeneratorFunc(MajorCustomerType customerType)
        {
            // A category with no registered function makes the dictionary indexer throw
            // KeyNotFoundException rather than return null.
            return _funcs[customerType];
        }

        private IActiveSupplier CreateTerminalCustomerSupplier(long customerId)
        {
            return new TerminalCustomerActiveSupplier(customerId);
        }

        private IActiveSupplier CreateDalviTorTerminalCustomerSupplier(long customerId)
        {
            return new DalviTorTerminalActiveSupplier(customerId);
        }

        private IActiveSupplier CreateKaCustomerSupplier(long customerId)
        {
            return new KACustomerActiveSupplier(customerId);
        }

        private IActiveSupplier CreateHighSeasCustomerSupplier(long customerId)
        {
            return new HighSeasCustomerActiveSupplier(customerId);
        }

        private IActiveSupplier CreateSubsidiaryCustomerSupplier(long customerId)
        {
            return new SubsidiaryCustomerActiveSupplier(customerId);
        }

        static Lazy<ActiveSupplierFactory> _lazyInstance = new Lazy<ActiveSupplierFactory>(() => new ActiveSupplierFactory());
    }
}
