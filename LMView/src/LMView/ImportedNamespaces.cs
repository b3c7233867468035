// Namespaces of the maker's libraries that files here import but take no type from. Declaring
// them (empty) is enough for those using lines to compile.
namespace GtekUtility { }
namespace HIDCommunications { }
namespace GraphicsUtility.Utility { }
namespace ReportUtility { }
namespace GraphicUtilityDLL { }
namespace ModbusComm { }
namespace modbTcp { }
namespace LMView.Constant_Files { }
