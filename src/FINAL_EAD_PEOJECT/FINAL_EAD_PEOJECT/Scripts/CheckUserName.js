// Shows, as a username is typed, whether the CheckUserName that its input names says that it is taken.
var input = document.querySelector("input[data-check]");
input.addEventListener("input", function () {
    var request = new XMLHttpRequest();
    request.open("GET", input.getAttribute("data-check") + "?UserName=" + encodeURIComponent(input.value));
    request.onload = function () {
        input.nextElementSibling.textContent = JSON.parse(request.responseText) ? "taken" : "free";
    };
    request.send();
});
