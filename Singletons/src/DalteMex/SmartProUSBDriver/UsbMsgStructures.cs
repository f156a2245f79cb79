using DalteMex.SmartProUSBDriver.FileOP;

namespace DalteMex.SmartProUSBDriver
{
}
