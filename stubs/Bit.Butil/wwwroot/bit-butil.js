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

const listeners = {};
let lastListener = 0;

export function keyboardAdd(code, dotNet) {
    const listener = e => {
        if (e.code === code) dotNet.invokeMethodAsync('Invoke');
    };
    document.addEventListener('keydown', listener);
    listeners[++lastListener] = listener;
    return lastListener;
}

export function keyboardRemove(ids) {
    for (const id of ids) {
        document.removeEventListener('keydown', listeners[id]);
        delete listeners[id];
    }
}
