/*
 * Fields mirror the message and four parameters of CSWrapperFuntionPrototype, defaulting to
 * CS_MSG_NONE, null and zero.
 */
using System;

namespace ObdeNix.ALPR.UserControls.Base
{
    public class WrapperEventArgs
    {
        public CS_MSG_ENUM _msg = CS_MSG_ENUM.CS_MSG_NONE;
        public Object _param1 = null;
        public Object _param2 = null;
        public int _param3 = 0;
        public int _param4 = 0;
    }
}
