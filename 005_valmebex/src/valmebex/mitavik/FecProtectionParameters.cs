/*
 * Mutable settings that FecProducer reads once per batch: the FEC rate, whether unequal protection
 * is used, the most frames one batch may span, and the mask type handed to the FEC generator.
 */
using System;
using java.lang;

namespace valmebex.mitavik
{
    internal class FecProtectionParameters : java.lang.Object
    {
        public virtual int getMaxFecFrames()
        {
            return this._maxFecFrames;
        }
        public virtual int getFecRate()
        {
            return this._fecRate;
        }
        public virtual bool getUseUepProtection()
        {
            return this._useUepProtection;
        }
        public virtual FecMaskType getFecMaskType()
        {
            return this._fecMaskType;
        }
        /// <summary>
        /// Defaults: rate 15, equal protection and a random mask. One frame per batch means
        /// FecProducer generates FEC at every frame end.
        /// </summary>
        public FecProtectionParameters()
        {
            this.setFecRate(15);
            this.setUseUepProtection(false);
            this.setMaxFecFrames(1);
            this.setFecMaskType(FecMaskType.Random);
        }
        public virtual void setFecRate(int value)
        {
            this._fecRate = value;
        }
        public virtual void setUseUepProtection(bool value)
        {
            var flag = value;
            this._useUepProtection = flag;
        }
        public virtual void setMaxFecFrames(int value)
        {
            this._maxFecFrames = value;
        }
        public virtual void setFecMaskType(FecMaskType value)
        {
            this._fecMaskType = value;
        }

        private int _fecRate;
        private bool _useUepProtection;
        private int _maxFecFrames;
        private FecMaskType _fecMaskType;
    }
}
