// The start: the phone's part and no more. It creates the app, raises Launching and shows
// /MainPage.xaml, or the address given as the argument (as a pinned tile starts the app).
using WindowsPhone;

Device.Run(() => new QuickSms.App().RootFrame, args.Length > 0 ? args[0] : "/MainPage.xaml");
