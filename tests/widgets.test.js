/*
 * Loads example/edit.html in jsdom and checks that each editor hands onChange its value with the
 * edited field changed and the fields it does not show kept.
 */
const test = require("node:test");
const assert = require("node:assert");
const path = require("node:path");
const { JSDOM } = require("jsdom");

let page;

async function editor(className)
{
    page = page || await JSDOM.fromFile(path.join(__dirname, "../example/edit.html"),
        { runScripts: "dangerously", resources: "usable" });
    for (let i = 0; i < 100 && !page.window.editors[className]; i++)
    {
        await new Promise(done => setTimeout(done, 50));
    }
    return page.window.editors[className];
}

function change(widget, name, text)
{
    const input = widget[name];
    input.value = text;
    input.dispatchEvent(new input.ownerDocument.defaultView.Event("change"));
}

// The page's objects come from another realm, so they are compared as plain JSON.
function plain(value)
{
    return JSON.parse(JSON.stringify(value));
}

test("MFVideoSelector hands on the edited start time with the other fields", async () =>
{
    const widget = await editor("mfvideo/MFVideoSelector");
    let handed;
    widget.onChange = value => handed = value;
    widget.set("value", { mediaID: "v1", autoPlay: true, startAt: 30, embedType: "iframe", selectedFolder: 2, selectedID: 5 });
    change(widget, "startAt", "45");
    assert.deepStrictEqual(plain(handed), { mediaID: "v1", autoPlay: true, startAt: 45, embedType: "iframe", selectedFolder: 2, selectedID: 5 });
    assert.strictEqual(widget.value, handed);
});

test("MFBackgroundVideoSelector hands on the edited embed code with the other fields", async () =>
{
    const widget = await editor("mfvideo/MFBackgroundVideoSelector");
    let handed;
    widget.onChange = value => handed = value;
    widget.set("value", { mediaID: "m", embedType: null, embedCode: "c", selectedFolder: 3, selectedID: 7 });
    change(widget, "embedCode", "<p>d</p>");
    assert.deepStrictEqual(plain(handed), { mediaID: "m", embedType: null, embedCode: "<p>d</p>", selectedFolder: 3, selectedID: 7 });
});

test.after(() => page && page.window.close());
