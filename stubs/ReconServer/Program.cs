// Runs the recon server's stand-in until it is killed; the address is the first argument.
using var server = new ReconServer.Server(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
Thread.Sleep(Timeout.Infinite);
