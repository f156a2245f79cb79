using DalteMex.Utilities.DataConversion;
using DalteMex.SmartProUSBDriver.FileOP;

namespace DalteMex.SmartProUSBDriver
{
}
