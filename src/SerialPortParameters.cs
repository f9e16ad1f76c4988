/*
 * Holds fixed settings for a serial Modbus device: named bit positions, serial framing, holding
 * and input register numbers, and per-knob maximums that Knob uses to scale raw readings.
 */
namespace CANSim
{
    class BitPositions
    {
        public const int bitPosKL15 = 7;
        public const int bitPosKLS = 6;
        public const int bitPosSleep = 4;
        public const int bitPosBacklight = 2;
        public const int bitPosPDC = 1;
        public const int bitPosREV = 0;
    }

    class SerialPortParameters
    {
        public const System.IO.Ports.Parity parity = System.IO.Ports.Parity.Odd;
        public const System.IO.Ports.StopBits stopBits = System.IO.Ports.StopBits.One;
        public const int baudrate = 115200;
        public const int modbusAddress = 1;
    }

    class RegiestersAdresses
    {
        public enum HoldingRegisters
        {
            DeviceConfiguration = 40000,
            BacklightKnobPosition,
            SteeringKnobPosition,
            P5KnobPosition,
            P6KnobPosition,
            RpmKnobPosition,
            SpeedKnobPosition,
            SwitchesPosition = 40020,
        }
        public enum InputRegisters
        {
            DipSwitchesSetting = 30000,
            BacklightKnobPosition,
            SteeringKnobPosition,
            P5KnobPosition,
            P6KnobPosition,
            RpmKnobPosition,
            SpeedKnobPosition,
            /// <summary>
            /// Continues the count, giving 30007.
            /// </summary>
            PowerInputVoltage,
            KL30Voltage = 30008,
            SwitchesPosition = 30018,
            SerialNumber = 30020,
            FwVersion = 30021
        }
    }
    class Knob
    {
        public const int SpeedMaxValue = 240;
        public const int RpmMaxValue = 8000;
        public const int BacklightMaxValue = 100;
        public const int SteeringMaxValue = 8;
        public const int P5MaxValue = 100;
        public const int P6MaxValue = 100;
        protected int maxValue;
        public const int knobMax = 4095;

        public Knob(int maxValue)
        {
            this.maxValue = maxValue;
        }

        /// <summary>
        /// Integer math multiplies before dividing, and the result is truncated: with a maximum of
        /// 8000, position 2048 gives 16384000 / 4095 = 4000.
        /// </summary>
        public int Knob2Value(int knobPosition)
        {
            return knobPosition * maxValue / knobMax;
        }

        /// <summary>
        /// Inverse scaling, also truncated, so round trips can drift: 4000 gives 2047, not 2048. A
        /// maxValue of zero throws DivideByZeroException.
        /// </summary>
        public int Value2Knob(int value)
        {
            return value * knobMax / maxValue;
        }

    }
}
