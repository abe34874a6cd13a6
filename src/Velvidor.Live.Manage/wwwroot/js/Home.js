// The dashboard (Home/Index, #liveApp): a Vue app fed by the /live hub and Home/LiveData.
// The hub sends camelCase JSON, MVC PascalCase; both are read as camelCase.
(function () {
    var base = document.currentScript.src.replace(/js\/Home\.js.*$/, '');
    var names = ['LiveService', 'RecordService', 'ArchiveService', 'StatsService'];

    function camel(o) {
        if (Array.isArray(o)) return o.map(camel);
        if (!o || typeof o !== 'object') return o;
        var r = {};
        Object.keys(o).forEach(function (k) { r[k.charAt(0).toLowerCase() + k.slice(1)] = camel(o[k]); });
        return r;
    }

    function start() {
        var services = {};
        names.forEach(function (n) { services[n] = { progress: 0, tick: 0, running: false }; });
        var hub = new signalR.HubConnectionBuilder().withUrl(base + 'live').withAutomaticReconnect().build();
        var app = new Vue({
            el: '#liveApp',
            data: { Connected: false, LiveLoaded: false, live: {}, logs: null, servers: [], services: services, updated: null, statsFinished: null },
            methods: {
                time: function (d) { return d ? new Date(d).toLocaleTimeString() : '-'; },
                loadServers: function () { return hub.invoke('LoadServers'); },
                run: function (name) {
                    var s = this.services[name];
                    s.running = true;
                    fetch(base + 'Home/RunService?service=' + encodeURIComponent(name), { credentials: 'same-origin' })
                        .finally(function () { s.running = false; });
                }
            }
        });

        function live(m) {
            if (!m) return;
            app.live = camel(m);
            app.LiveLoaded = true;
            app.updated = new Date();
        }

        hub.on('LiveLoad', live);
        hub.on('LogsLoad', function (list) { app.logs = camel(list); });
        hub.on('Progress', function (name, p) { if (services[name]) services[name].progress = p; });
        hub.on('Tick', function (name, t) { if (services[name]) services[name].tick = t; });
        hub.on('LoadServers', function (list) { app.servers = camel(list).filter(function (s) { return s; }); });
        hub.on('UpdateServer', function (server) {
            server = camel(server);
            var i = app.servers.findIndex(function (s) { return s.serverId === server.serverId; });
            if (i < 0) app.servers.push(server); else app.servers.splice(i, 1, server);
        });
        hub.on('StatsFinished', function () { app.statsFinished = new Date(); });
        hub.onreconnected(function () { join(); });

        function join() {
            app.Connected = true;
            return hub.invoke('LoadServices', names.concat(['Live', 'Logs']).join(','))
                .then(function () { return hub.invoke('LoadServers'); });
        }

        fetch(base + 'Home/LiveData', { credentials: 'same-origin' })
            .then(function (r) { return r.status === 200 ? r.json() : null; })
            .then(live)
            .catch(function () { });
        hub.start().then(join).catch(function (e) { console.error(e); });
    }

    // The page names a CDN copy of Vue 2; the application's own copy (npm, ~/lib/vue) is used when that one is not there.
    if (window.Vue) start();
    else {
        var s = document.createElement('script');
        s.src = base + 'lib/vue/vue.js';
        s.onload = start;
        document.head.appendChild(s);
    }
})();
