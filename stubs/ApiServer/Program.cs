// Stand-in for the service's API, which cannot be had (its host is a placeholder). It is not the
// real service: it keeps accounts, codes, tokens and records in memory, speaks ApiClient's
// encrypted envelope, and serves the files of its --media folder so that analyzed links download.
using SellaTor.Stubs.ApiServer;

var app = StandInApi.Create(args, new StandInState());
app.Run();
