/*
 * Holds the connection settings, the compensation choice and two per-motor parameter sets as plain
 * get/set properties. The System.ComponentModel attributes give tools that read them, such as a
 * property grid, a caption for each property, and hide the connection flag from them. Params owns
 * the two MotorParam objects. Both are created with the instance, so they are non-null until a
 * setter replaces them. No setter validates its value, so any range checks must happen in the
 * callers.
 */
using System.ComponentModel;

namespace HostPC
{
    public class Params
    {
        /// <summary>
        /// The first member is set to 0 and the second takes 1 implicitly, so
        /// default(CompensationMode) equals the field's initial value.
        /// </summary>
        public enum CompensationMode
        {
            正补偿=0,
            反补偿
        }

        private string _sComName = string.Empty;
        [DisplayName("端口号")]
        public string SComName
        {
            get
            {
                return _sComName;
            }
            set
            {
                _sComName = value;
            }
        }

        private bool _bAutoConnect = false;
        [DisplayName("是否开机自动连接")]
        public bool BAutoConnect
        {
            get
            {
                return _bAutoConnect;
            }
            set
            {
                _bAutoConnect = value;
            }
        }

        /// <summary>
        /// Runtime state rather than a setting: Browsable(false) keeps it out of property editors,
        /// but code can still read and write it freely.
        /// </summary>
        private bool _bPLCConnected = false;

        [Browsable(false)]
        public bool BPLCConnected
        {
            get
            {
                return _bPLCConnected;
            }
            set
            {
                _bPLCConnected = value;
            }
        }

        /// <summary>
        /// Starts at 1. The setter accepts any int, including zero or negative values, and does not
        /// relate the count to the two MotorParam properties.
        /// </summary>
        private int _iMotorNum = 1;
        [DisplayName("电机数量")]
        public int IMotorNum
        {
            get
            {
                return _iMotorNum;
            }
            set
            {
                _iMotorNum = value;
            }
        }

        private CompensationMode _CompensateMode=CompensationMode.正补偿;
        [DisplayName("补偿方式")]
        public CompensationMode CompensateMode
        {
            get
            {
                return _CompensateMode;
            }
            set
            {
                _CompensateMode = value;
            }
        }

        /// <summary>
        /// Created eagerly so callers get default values without a null check. The setter can still
        /// swap in another instance or null.
        /// </summary>
        private MotorParam _MotorPamrams01 = new MotorParam();
        public MotorParam MotorPamrams01
        {
            get
            {
                return _MotorPamrams01;
            }
            set
            {
                _MotorPamrams01 = value;
            }
        }
        private MotorParam _MotorPamrams02 = new MotorParam();
        public MotorParam MotorPamrams02
        {
            get
            {
                return _MotorPamrams02;
            }
            set
            {
                _MotorPamrams02 = value;
            }
        }



    };
    /// <summary>
    /// Per-motor numeric settings. Each new instance starts with the defaults below: 2000, 2500,
    /// 10, 0 and 0.5.
    /// </summary>
    public class MotorParam
    {
        private float _fZhouChang = 2000;

        [DisplayName("轮子周长")]
        public float FZhouChang
        {
            get
            {
                return _fZhouChang;
            }
            set
            {
                _fZhouChang = value;
            }
        }

        private float _fEncoderResolution = 2500;

        [DisplayName("编码器分辨率")]
        public float FEncoderResolution
        {
            get
            {
                return _fEncoderResolution;
            }
            set
            {
                _fEncoderResolution = value;
            }
        }

        private float _fGrabStep = 10;
        [DisplayName("电机步长值，每次拉料距离")]
        public float FGrabStep
        {
            get
            {
                return _fGrabStep;
            }
            set
            {
                _fGrabStep = value;
            }
        }

        /// <summary>
        /// The only integer field here. The setter does nothing else, so changing the value
        /// triggers no other update.
        /// </summary>
        private int _iCurrentCount = 0;

        [DisplayName("当前计数值")]
        public int ICurrentCount
        {
            get
            {
                return _iCurrentCount;
            }
            set
            {
                _iCurrentCount = value;
            }
        }

        private float _fThresDistance = 0.5f;
        [DisplayName("步长补偿阈值")]
        public float FThresDistance
        {
            get
            {
                return _fThresDistance;
            }
            set
            {
                _fThresDistance = value;
            }
        }

        /// <summary>
        /// Both of these strings start empty rather than null and have no DisplayName, so tools
        /// that honor that attribute show the property name instead.
        /// </summary>
        private string _sActGrabStep = string.Empty;

        public string SActGrabStep
        {
            get { return _sActGrabStep; }
            set { _sActGrabStep = value; }
        }

        private string _sActCount = string.Empty;

        public string SActCount
        {
            get { return _sActCount; }
            set { _sActCount = value; }
        }
    }
}
