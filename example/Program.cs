// The phone's part in starting the app: it makes App and hands it to the device, with the main page as the
// first page and the user's actions read from standard input.
using System;
using QuickBrowser;
using Stubs;

new Device(new App(), Console.Out).Run(new Uri("/MainPage.xaml", UriKind.Relative), Console.In);
