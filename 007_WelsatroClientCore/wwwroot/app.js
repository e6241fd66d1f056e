// The page-side functions that the components call through IJSRuntime.
window.App = {
    applyTheme: function (isDark) {
        document.body.classList.toggle('dark', isDark);
    }
};

window.historyListener = {
    registerBackButtonListener: function (dotNetRef) {
        window.addEventListener('popstate', function () { dotNetRef.invokeMethodAsync('OnBackButtonPressed'); });
    }
};

window.isScrolledPastTarget = function (id) {
    var element = document.getElementById(id);
    return !!element && element.getBoundingClientRect().bottom < 0;
};
