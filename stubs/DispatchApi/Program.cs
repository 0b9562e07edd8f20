using AlraLix.Stubs.DispatchApi;

DispatchApiStandIn standIn = new(args);
await standIn.App.StartAsync();
Console.WriteLine($"Dispatch API stand-in at {standIn.ApiBaseUrl}");
Console.WriteLine($"One-time worker login token: {standIn.MintLoginToken()}");
await standIn.App.WaitForShutdownAsync();
