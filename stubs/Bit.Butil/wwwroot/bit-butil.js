// Stand-in JS for Bit.Butil: the window, before-unload and keyboard calls that the stand-in's C# makes.
const windows = {};
let lastId = 0;

export function windowOpen(url, target, features) {
    const opened = window.open(url ?? undefined, target ?? undefined, features ?? undefined);
    if (!opened) return null;
    const id = String(++lastId);
    windows[id] = opened;
    return id;
}

export function windowClose(id) {
    windows[id]?.close();
    delete windows[id];
}

export function removeBeforeUnload() {
    window.onbeforeunload = null;
}

export function keyboardAdd(code, dotNet) {
    document.addEventListener('keydown', e => {
        if (e.code === code) dotNet.invokeMethodAsync('Invoke');
    });
}
