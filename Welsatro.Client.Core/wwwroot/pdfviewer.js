// The PDF viewer of the PDF and teacher's marking pages (pdfViewerInterop): pdf.js (npm pdfjs-dist, put into lib/ by
// the build) draws each page on a canvas, and a second canvas over it holds the marks placed with the toolbar's tool
// (pen, line, rect, circle, text, eraser; cursor places none). Marks are kept per page in page fractions, so that
// export and import give and take them as JSON text: [{ page, type, color, width, points: [[x, y], …], text }].
window.pdfViewerInterop = (function () {
    var root = new URL('_content/Welsatro.Client.Core/lib/pdfjs-dist/', document.baseURI).href;
    var state = { pages: [], marks: [], mode: 'cursor', color: '#ff0000', width: 2, touchMode: true };

    async function load(dotNetRef, containerId, viewerId, source) {
        var pdfjsLib = await import(root + 'pdf.min.mjs');
        pdfjsLib.GlobalWorkerOptions.workerSrc = root + 'pdf.worker.min.mjs';
        dispose();
        var container = document.getElementById(containerId), viewer = document.getElementById(viewerId);
        var pdf = await pdfjsLib.getDocument(source).promise;
        Object.assign(state, { dotNetRef: dotNetRef, container: container, viewer: viewer, pdf: pdf, pages: [], marks: [], current: 0 });
        var width = (container.clientWidth || 800) - 16, ratio = window.devicePixelRatio || 1;
        for (var number = 1; number <= pdf.numPages; number++) {
            var page = await pdf.getPage(number);
            var viewport = page.getViewport({ scale: Math.min(2, width / page.getViewport({ scale: 1 }).width) });
            var box = document.createElement('div');
            box.className = 'pdf-page';
            box.style.cssText = 'position:relative;margin:8px auto;box-shadow:0 0 4px #0004;width:' + viewport.width + 'px;height:' + viewport.height + 'px';
            var canvas = document.createElement('canvas'), marks = document.createElement('canvas');
            [canvas, marks].forEach(function (c) {
                c.width = viewport.width * ratio; c.height = viewport.height * ratio;
                c.style.cssText = 'position:absolute;left:0;top:0;width:100%;height:100%';
                box.appendChild(c);
            });
            viewer.appendChild(box);
            await page.render({ canvasContext: canvas.getContext('2d'), viewport: viewport, transform: ratio !== 1 ? [ratio, 0, 0, ratio, 0, 0] : null }).promise;
            state.pages.push({ box: box, marks: marks });
            listen(marks, number);
        }
        wireToolbar();
        setAnnotationMode(state.mode);
        window.addEventListener('scroll', onScroll, true);
        onScroll();
    }

    // The page in view is the last whose top has passed the middle of the window.
    function onScroll() {
        var current = 1;
        state.pages.forEach(function (p, i) { if (p.box.getBoundingClientRect().top < window.innerHeight / 2) current = i + 1; });
        if (current !== state.current && state.dotNetRef) {
            state.current = current;
            state.dotNetRef.invokeMethodAsync('UpdatePageInfo', current, state.pages.length);
        }
    }

    function point(canvas, e) {
        var r = canvas.getBoundingClientRect();
        return [(e.clientX - r.left) / r.width, (e.clientY - r.top) / r.height];
    }

    function listen(canvas, page) {
        var drawing = null;
        canvas.addEventListener('pointerdown', function (e) {
            if (e.pointerType === 'touch' && !state.touchMode) return;
            var at = point(canvas, e);
            if (state.mode === 'eraser') {
                state.marks = state.marks.filter(function (m) { return m.page !== page || !near(m, at); });
                return redraw(page);
            }
            if (state.mode === 'text') {
                var text = window.prompt('Text');
                if (text) state.marks.push({ page: page, type: 'text', color: state.color, width: state.width, points: [at], text: text });
                return redraw(page);
            }
            drawing = { page: page, type: state.mode, color: state.color, width: state.width, points: [at, at] };
            state.marks.push(drawing);
            canvas.setPointerCapture(e.pointerId);
        });
        canvas.addEventListener('pointermove', function (e) {
            if (!drawing) return;
            if (drawing.type === 'pen') drawing.points.push(point(canvas, e)); else drawing.points[1] = point(canvas, e);
            redraw(page);
        });
        canvas.addEventListener('pointerup', function () { drawing = null; });
    }

    // A mark is near a point when the point falls within its bounds (widened a little).
    function near(mark, at) {
        var xs = mark.points.map(function (p) { return p[0]; }), ys = mark.points.map(function (p) { return p[1]; });
        var pad = 0.02, right = mark.type === 'text' ? 0.15 : 0;
        return at[0] >= Math.min.apply(null, xs) - pad && at[0] <= Math.max.apply(null, xs) + pad + right
            && at[1] >= Math.min.apply(null, ys) - pad - (mark.type === 'text' ? 0.03 : 0) && at[1] <= Math.max.apply(null, ys) + pad;
    }

    function redraw(page) {
        var canvas = state.pages[page - 1].marks, ctx = canvas.getContext('2d'), w = canvas.width, h = canvas.height;
        var ratio = window.devicePixelRatio || 1;
        ctx.clearRect(0, 0, w, h);
        state.marks.filter(function (m) { return m.page === page; }).forEach(function (m) {
            var p = m.points.map(function (q) { return [q[0] * w, q[1] * h]; });
            ctx.strokeStyle = ctx.fillStyle = m.color;
            ctx.lineWidth = m.width * ratio;
            ctx.beginPath();
            if (m.type === 'pen' || m.type === 'line') p.forEach(function (q, i) { i ? ctx.lineTo(q[0], q[1]) : ctx.moveTo(q[0], q[1]); });
            else if (m.type === 'rect') ctx.rect(p[0][0], p[0][1], p[1][0] - p[0][0], p[1][1] - p[0][1]);
            else if (m.type === 'circle') ctx.ellipse((p[0][0] + p[1][0]) / 2, (p[0][1] + p[1][1]) / 2, Math.abs(p[1][0] - p[0][0]) / 2, Math.abs(p[1][1] - p[0][1]) / 2, 0, 0, 2 * Math.PI);
            else if (m.type === 'text') { ctx.font = (12 + 2 * m.width) * ratio + 'px sans-serif'; ctx.fillText(m.text, p[0][0], p[0][1]); }
            ctx.stroke();
        });
    }

    function redrawAll() { state.pages.forEach(function (_, i) { redraw(i + 1); }); }

    // The toolbar's tools, colour, width and touch switch; the page's own buttons (clear, export, import) call in from .NET.
    function wireToolbar() {
        document.querySelectorAll('.toolbar [data-mode]').forEach(function (b) {
            b.onclick = function () { setAnnotationMode(b.dataset.mode); };
        });
        var color = document.getElementById('colorPicker'), width = document.getElementById('widthPicker'), touch = document.getElementById('toggleTouchMode');
        if (color) color.oninput = function () { setAnnotationColor(color.value); };
        if (width) width.onchange = function () { setAnnotationWidth(parseInt(width.value, 10)); };
        if (touch) touch.onclick = function () { setTouchMode(!state.touchMode); };
    }

    function setAnnotationMode(mode) {
        state.mode = mode;
        document.querySelectorAll('.toolbar [data-mode]').forEach(function (b) { b.classList.toggle('active', b.dataset.mode === mode); });
        state.pages.forEach(function (p) {
            p.marks.style.pointerEvents = mode === 'cursor' ? 'none' : 'auto';
            p.marks.style.touchAction = mode !== 'cursor' && state.touchMode ? 'none' : 'auto';
        });
    }

    function setTouchMode(on) { state.touchMode = on; setAnnotationMode(state.mode); }
    function setAnnotationColor(color) { state.color = color; }
    function setAnnotationWidth(width) { state.width = width; }
    function clearAnnotations() { state.marks = []; redrawAll(); }
    function exportAnnotations() { return JSON.stringify(state.marks); }
    function importAnnotations(json) { state.marks = JSON.parse(json) || []; redrawAll(); }

    function dispose() {
        window.removeEventListener('scroll', onScroll, true);
        if (state.pdf) state.pdf.destroy();
        if (state.viewer) state.viewer.replaceChildren();
        Object.assign(state, { dotNetRef: null, pdf: null, viewer: null, pages: [], marks: [] });
    }

    // A page may ask again while the first document still loads (the marking page does on its first visit): the loads
    // run one after another, each replacing the pages of the one before.
    var loading = Promise.resolve();
    function show(dotNetRef, containerId, viewerId, source) {
        return loading = loading.catch(function () { }).then(function () { return load(dotNetRef, containerId, viewerId, source); });
    }

    return {
        initialize: function (dotNetRef, containerId, viewerId, url) { return show(dotNetRef, containerId, viewerId, url); },
        initializeFromBase64: function (dotNetRef, containerId, viewerId, base64) {
            return show(dotNetRef, containerId, viewerId, { data: Uint8Array.from(atob(base64), function (c) { return c.charCodeAt(0); }) });
        },
        setAnnotationMode: setAnnotationMode,
        setTouchMode: setTouchMode,
        setAnnotationColor: setAnnotationColor,
        setAnnotationWidth: setAnnotationWidth,
        clearAnnotations: clearAnnotations,
        exportAnnotations: exportAnnotations,
        importAnnotations: importAnnotations,
        dispose: dispose
    };
})();
