/*
 * Edit UI widget for a LornerixBackgroundVideo value: MFVideoSelector with the media ID and the
 * embed code as its inputs.
 */
define([
    "dojo/_base/declare",
    "mfvideo/MFVideoSelector"
], function (declare, MFVideoSelector)
{
    return declare([MFVideoSelector], {
        templateString: '<div class="mfvideo">' +
            '<label>Media ID <input data-dojo-attach-point="mediaID"></label> ' +
            '<label>Embed code <textarea data-dojo-attach-point="embedCode"></textarea></label></div>',

        fields: ["mediaID", "embedCode"]
    });
});
