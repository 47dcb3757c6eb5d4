using System;

namespace NORDEVEX
{
    [Serializable]
    public struct CurrencyPropMapping
    {
        public EntityPropID propID;
        //min currencyValue that this prop with ID = propID can be.
        public int min;
    }
}
