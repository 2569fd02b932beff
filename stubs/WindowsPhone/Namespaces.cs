// Stands in for the phone: one type for each namespace that QuickSms names only in a using line.
namespace System.Windows.Automation { public class AutomationProperties { } }

namespace System.Windows.Automation.Peers { public class AutomationPeer { } }

namespace System.Windows.Automation.Provider { public interface IRawElementProviderSimple { } }

namespace System.Windows.Controls.Navigation { public class UriMapper { } }

namespace System.Windows.Controls.Primitives { public class ButtonBase { } }

namespace System.Windows.Documents { public class Run { } }

namespace System.Windows.Ink { public class Stroke { } }

namespace System.Windows.Resources { public class StreamResourceInfo { } }

namespace Microsoft.Phone.Controls.Primitives { public class PanoramaPanel { } }
