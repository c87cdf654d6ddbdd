/*
 * Event data that carries one DesignOptionModel to handlers through a read-write property backed
 * by a private field.
 */
namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    using System;

    public class DesignOptionEventArgs : EventArgs
    {
        private DesignOptionModel myDesignOptionModel;
        public DesignOptionModel MyDesignOptionModel
        {
            get
            {
                return myDesignOptionModel;
            }
            set
            {
                myDesignOptionModel = value;
            }
        }
    }
} 
