using Velvidor;

// VelvidorBbbApiV3 is the root module; settings load from bbb.json.
await WebApp.StartAsync<VelvidorBbbApiV3>(args, configs: "bbb.json");
