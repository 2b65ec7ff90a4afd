namespace PMFRM2M
{
    /// <summary>
    /// The device's global settings types that Session uses, each with only the value it names.
    /// </summary>
    public class MITEZA_RT1200_GLOBALS
    {
        public enum GlobalUnits { MICRONS }

        public enum GlobalLevel { SENSOR_CONTROL }

        public enum GlobalStartTrigger { MANUAL }

        public enum GlobalAlertType { SINGLE_LEVEL }
    }
}
