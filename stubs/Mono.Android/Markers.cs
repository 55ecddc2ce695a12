// Stand-in for Android (Mono.Android): namespaces the app imports and uses nothing from.
// Each gets one internal marker type, so that its `using` resolves.
namespace Android.Graphics { internal class NamespaceMarker { } }
namespace Android.Graphics.Drawables { internal class NamespaceMarker { } }
namespace Android.Preferences { internal class NamespaceMarker { } }
namespace Android.Database.Sqlite { internal class NamespaceMarker { } }
namespace Android.Telephony { internal class NamespaceMarker { } }
namespace Android.Telephony.Gsm { internal class NamespaceMarker { } }
namespace Android.Text { internal class NamespaceMarker { } }
namespace Java.Net { internal class NamespaceMarker { } }
namespace Java.IO { internal class NamespaceMarker { } }
namespace Org.Apache.Http { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Auth { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Client.Entity { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Client.Methods { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Conn { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Conn.Params { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Conn.Scheme { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Conn.Ssl { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Cookie { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Cookie.Params { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Impl.Client { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Message { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Params { internal class NamespaceMarker { } }
namespace Org.Apache.Http.Protocol { internal class NamespaceMarker { } }
