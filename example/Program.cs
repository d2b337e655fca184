using System;
using System.Threading.Tasks;
using OpcXml.Da10;

// One asynchronous call that takes args[0] milliseconds, watched with a timeout of args[1] milliseconds.
int callMs = int.Parse(args[0]);
int timeout = int.Parse(args[1]);
var service = new Service();
var watcher = new BeginInvokeWatcher(service, handle => Console.WriteLine("The call came back."), timeout);
watcher.Start();
await Task.Delay(callMs).ContinueWith(call => watcher.OnCompleted(call));
Console.WriteLine(service.BeginInvokedDoNotCalledCallbackInTime);
