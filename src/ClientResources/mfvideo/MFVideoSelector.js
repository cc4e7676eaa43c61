/*
 * Edit UI widget for a LornerixVideo value: its value is the property's value as JSON, and each
 * input edits the field of the same name. Fields the widget does not show pass through unchanged.
 */
define([
    "dojo/_base/declare",
    "dojo/_base/lang",
    "dojo/on",
    "dijit/_WidgetBase",
    "dijit/_TemplatedMixin"
], function (declare, lang, on, _WidgetBase, _TemplatedMixin)
{
    return declare([_WidgetBase, _TemplatedMixin], {
        templateString: '<div class="mfvideo">' +
            '<label>Media ID <input data-dojo-attach-point="mediaID"></label> ' +
            '<label><input type="checkbox" data-dojo-attach-point="autoPlay"> Autoplay</label> ' +
            '<label>Start at <input type="number" min="0" data-dojo-attach-point="startAt"></label> ' +
            '<label>Embed <select data-dojo-attach-point="embedType">' +
            '<option>javascript</option><option>iframe</option></select></label></div>',

        // The names of the attach points, which are also the value's fields.
        fields: ["mediaID", "autoPlay", "startAt", "embedType"],

        value: null,

        postCreate: function ()
        {
            this.inherited(arguments);
            this.fields.forEach(function (name)
            {
                this.own(on(this[name], "change", lang.hitch(this, "_onInputChange")));
            }, this);
        },

        _setValueAttr: function (value)
        {
            this._set("value", value);
            this.fields.forEach(function (name)
            {
                var input = this[name], field = value ? value[name] : null;
                if (input.type === "checkbox")
                {
                    input.checked = !!field;
                }
                else
                {
                    input.value = field == null ? "" : field;
                }
            }, this);
        },

        _onInputChange: function ()
        {
            var value = lang.mixin({}, this.value);
            this.fields.forEach(function (name)
            {
                var input = this[name];
                value[name] = input.type === "checkbox" ? input.checked
                    : input.type === "number" ? Number(input.value) || 0 : input.value;
            }, this);
            this._set("value", value);
            this.onChange(value);
        },

        onChange: function (value)
        {
        }
    });
});
