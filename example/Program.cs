using CANSim;
using H = CANSim.RegiestersAdresses.HoldingRegisters;

Console.WriteLine($"Serial: {SerialPortParameters.baudrate} baud, parity {SerialPortParameters.parity}, " +
    $"stop bits {SerialPortParameters.stopBits}, Modbus address {SerialPortParameters.modbusAddress}");
// Maps each knob argument name, such as "Speed", to that knob's full-scale value. Each key plus
// "KnobPosition" must be a holding register name, or Enum.Parse throws.
var maxValues = new Dictionary<string, int>
{
    ["Speed"] = Knob.SpeedMaxValue, ["Rpm"] = Knob.RpmMaxValue, ["Backlight"] = Knob.BacklightMaxValue,
    ["Steering"] = Knob.SteeringMaxValue, ["P5"] = Knob.P5MaxValue, ["P6"] = Knob.P6MaxValue,
};
// Maps each flag argument to its bit position in the switches register word.
var bits = new Dictionary<string, int>
{
    ["KL15"] = BitPositions.bitPosKL15, ["KLS"] = BitPositions.bitPosKLS, ["Sleep"] = BitPositions.bitPosSleep,
    ["Backlight"] = BitPositions.bitPosBacklight, ["PDC"] = BitPositions.bitPosPDC, ["REV"] = BitPositions.bitPosREV,
};
int switches = 0;
// An argument of the form "Name=value" sets a knob, and any other argument is treated as a flag
// name. An unknown name throws from the lookup, and so does "A=b=c", which splits into three
// parts.
foreach (var arg in args)
{
    var parts = arg.Split('=');
    if (parts.Length == 2)
    {
        var register = Enum.Parse<H>(parts[0] + "KnobPosition");
        var knob = new Knob(maxValues[parts[0]]);
        int position = knob.Value2Knob(int.Parse(parts[1]));
        // The read-back can fall short because of truncation. For Speed=100 the position is 1706,
        // which reads back as 99.
        Console.WriteLine($"{register} {(int)register} = {position} (reads back as {knob.Knob2Value(position)})");
    }
    else
        switches |= 1 << bits[arg];
}
Console.WriteLine($"{H.SwitchesPosition} {(int)H.SwitchesPosition} = 0x{switches:X2}");
