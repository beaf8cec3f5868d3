/*
 * Supplies fixed English display text for the GUI through a static class of read-only string
 * properties, each keyed by a numbered name such as TEXT_37. Callers read a property such as
 * Vars.TEXT_37 and get a literal back; there are no fields, collections or lookups, so no state is
 * shared and no call order matters. The texts fall into loose numeric bands (100s, 200s, 300s,
 * 400s) whose literals look like tab titles, grid column headers, script kinds and menu captions.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Being static, Vars cannot be instantiated or subclassed. Its members are properties, not
    /// const fields, so a caller reads the current getter at run time instead of having the literal
    /// copied into its own assembly at compile time. Editing a text here therefore reaches callers
    /// without rebuilding them, but the properties cannot be used where C# demands a constant, such
    /// as a switch case label, an attribute argument or a default parameter value.
    /// </summary>
    public static class Vars
    {

        /// <summary>
        /// The bracketed name in this text is literal characters only. Renaming that form will not
        /// update this message, so the string must be edited by hand to stay accurate.
        /// </summary>
        public static string TEXT_04 { get { return "Buttons are not controlled by the backend. Actions will call functions within the [frmFormLayoutEditor]"; } }
        /// <summary>
        /// The leading asterisk and space are part of the value. Any caller that strips, compares
        /// or measures the text gets those two characters as well.
        /// </summary>
        public static string TEXT_14 { get { return "* field will warn when empty"; } }
        /// <summary>
        /// The extra space inside the braces on these four lines has no effect. DpiX and DpiY have
        /// no space in them, unlike most other labels here, and callers get them exactly as
        /// written.
        /// </summary>
        public static string TEXT_37 {  get { return "Batch Size"; } }
        public static string TEXT_38 {  get { return "DpiX"; } }
        public static string TEXT_39 {  get { return "DpiY"; } }
        public static string TEXT_40 {  get { return "Environment"; } }
        /// <summary>
        /// The numeric suffixes are not contiguous. For example 40 is followed by 100 and 102 by
        /// 120, so code cannot reach a neighbouring text by adding one to a key number.
        /// </summary>
        public static string TEXT_100 { get { return "Batch"; } }
        public static string TEXT_101 { get { return "Cover Page"; } }
        public static string TEXT_102 { get { return "Batch / Recipient"; } }
        /// <summary>
        /// These four texts read as reasons or status phrases rather than headings. They are plain
        /// literals with no ordering or code attached, so any grouping a caller relies on has to
        /// live in that caller.
        /// </summary>
        public static string TEXT_120 { get { return "Service User Paused or Busy"; } }
        public static string TEXT_121 { get { return "Man Power Could Have Been Helpful"; } }
        public static string TEXT_122 { get { return "Out Sick, No Substitute"; } }
        public static string TEXT_123 { get { return "Out on Vacation, No Substitute"; } }
        /// <summary>
        /// The 200s band holds section and grid captions. TEXT_202 and TEXT_223 contain a slash,
        /// which is displayed literally.
        /// </summary>
        public static string TEXT_201 { get { return "Overview"; } }
        public static string TEXT_202 { get { return "Message/Notice Function"; } }
        public static string TEXT_210 { get { return "Results"; } }
        public static string TEXT_211 { get { return "Count"; } }
        public static string TEXT_215 { get { return "Query"; } }
        public static string TEXT_216 { get { return "Parameters"; } }
        public static string TEXT_217 { get { return "Parameter Value"; } }
        public static string TEXT_220 { get { return "Messages"; } }
        public static string TEXT_222 { get { return "Batch Send Notices"; } }
        public static string TEXT_223 { get { return "Standard Message/Notices"; } }
        public static string TEXT_225 { get { return "Alert Banners"; } }
        public static string TEXT_226 { get { return "Alert Banner Assignments"; } }
        public static string TEXT_227 { get { return "Recent Batch Notices"; } }
        /// <summary>
        /// Queue and authentication captions. TEXT_245 contains a colon followed by a space, which
        /// is part of the returned text.
        /// </summary>
        public static string TEXT_240 { get { return "Integration Setup"; } }
        public static string TEXT_241 { get { return "Integration Logs"; } }
        public static string TEXT_242 { get { return "Integration Mapping"; } }
        public static string TEXT_243 { get { return "Rest Queue"; } }
        public static string TEXT_244 { get { return "Smtp Queue"; } }
        public static string TEXT_245 { get { return "Smtp Queue: Editor"; } }
        public static string TEXT_246 { get { return "Successful Authentications"; } }
        public static string TEXT_247 { get { return "Archived Authentications"; } }
        public static string TEXT_248 { get { return "Failed Authentications"; } }
        /// <summary>
        /// Credential and licensing captions, returned unchanged on every read.
        /// </summary>
        public static string TEXT_250 { get { return "Credentials"; } }
        public static string TEXT_251 { get { return "Licensed Components"; } }
        public static string TEXT_252 { get { return "Licenses"; } }
        public static string TEXT_253 { get { return "Product Keys"; } }
        /// <summary>
        /// Short field labels. TEXT_255 and TEXT_256 are the single words From and To, and TEXT_258
        /// is one word with no space.
        /// </summary>
        public static string TEXT_255 { get { return "From"; } }
        public static string TEXT_256 { get { return "To"; } }
        public static string TEXT_257 { get { return "Email Address"; } }
        public static string TEXT_258 { get { return "IpAddress"; } }
        public static string TEXT_259 { get { return "Name"; } }
        public static string TEXT_260 { get { return "Success"; } }
        public static string TEXT_262 { get { return "Message"; } }
        /// <summary>
        /// Script captions: from TEXT_269 to TEXT_278 every text ends in the word Script, which
        /// callers receive as part of the value.
        /// </summary>
        public static string TEXT_265 { get { return "Jscript"; } }
        public static string TEXT_266 { get { return "Token Value"; } }
        public static string TEXT_267 { get { return "SQL Statement"; } }
        public static string TEXT_268 { get { return "Parent Id"; } }
        public static string TEXT_269 { get { return "Security Script"; } }
        public static string TEXT_270 { get { return "File Path Script"; } }
        public static string TEXT_271 { get { return "Printer Script"; } }
        public static string TEXT_272 { get { return "Help Script"; } }
        public static string TEXT_273 { get { return "Wikipedia Script"; } }
        public static string TEXT_274 { get { return "Sound Script"; } }
        public static string TEXT_275 { get { return "SQL Script"; } }
        public static string TEXT_276 { get { return "Archive Script"; } }
        public static string TEXT_277 { get { return "Dynamic Script"; } }
        public static string TEXT_278 { get { return "Direct Script"; } }
        /// <summary>
        /// The casing is part of the value: this text is all capitals, and so is TEXT_307. A
        /// case-sensitive comparison against either must match exactly.
        /// </summary>
        public static string TEXT_279 { get { return "SCAN"; } }
        /// <summary>
        /// Mixed data and location labels. TEXT_284 and TEXT_285 embed a slash with spaces on each
        /// side.
        /// </summary>
        public static string TEXT_280 { get { return "Data Tables"; } }
        public static string TEXT_281 { get { return "Admin"; } }
        public static string TEXT_282 { get { return "Version"; } }
        public static string TEXT_283 { get { return "Country"; } }
        public static string TEXT_284 { get { return "Region / State"; } }
        public static string TEXT_285 { get { return "Town / City"; } }
        public static string TEXT_286 { get { return "Path Value"; } }
        public static string TEXT_287 { get { return "Display Name"; } }
        public static string TEXT_288 { get { return "Criteria"; } }
        public static string TEXT_289 { get { return "Script"; } }
        public static string TEXT_290 { get { return "Transaction Type"; } }
        public static string TEXT_291 { get { return "Condition"; } }
        public static string TEXT_292 { get { return "Format Pixels"; } }
        public static string TEXT_293 { get { return "Orientation"; } }
        public static string TEXT_294 { get { return "Use Text or Delay"; } }
        public static string TEXT_295 { get { return "Recipient"; } }
        public static string TEXT_296 { get { return "Fax Number"; } }
        /// <summary>
        /// Product category and page captions. TEXT_307 and TEXT_308 differ in case and number, so
        /// they are not interchangeable.
        /// </summary>
        public static string TEXT_300 { get { return "Product Sales"; } }
        public static string TEXT_301 { get { return "Accessories"; } }
        public static string TEXT_302 { get { return "Consumables"; } }
        public static string TEXT_303 { get { return "Gadgets"; } }
        public static string TEXT_304 { get { return "Instruments"; } }
        public static string TEXT_305 { get { return "Devices"; } }
        public static string TEXT_306 { get { return "Configuration"; } }
        public static string TEXT_307 { get { return "PAGES"; } }
        public static string TEXT_308 { get { return "Page"; } }
        public static string TEXT_309 { get { return "Image"; } }
        /// <summary>
        /// Plural list captions for administrative entities in the 320s and 330s bands.
        /// </summary>
        public static string TEXT_320 { get { return "Statistics"; } }
        public static string TEXT_321 { get { return "Form Layouts"; } }
        public static string TEXT_322 { get { return "Cover Layouts"; } }
        public static string TEXT_323 { get { return "Roles"; } }
        public static string TEXT_324 { get { return "Tokens"; } }
        public static string TEXT_325 { get { return "Organizations"; } }
        public static string TEXT_326 { get { return "Printers"; } }
        public static string TEXT_327 { get { return "Services"; } }
        public static string TEXT_328 { get { return "Countries"; } }
        public static string TEXT_329 { get { return "Service Users"; } }
        public static string TEXT_330 { get { return "Regions"; } }
        public static string TEXT_331 { get { return "Towns"; } }
        public static string TEXT_332 { get { return "Locations"; } }
        public static string TEXT_333 { get { return "Default Movements"; } }
        public static string TEXT_334 { get { return "Movements"; } }
        public static string TEXT_335 { get { return "Web Asset References"; } }
        /// <summary>
        /// Styling labels. The MMs wording exists only in the text; nothing here converts or checks
        /// units.
        /// </summary>
        public static string TEXT_340 { get { return "Prefix"; } }
        public static string TEXT_341 { get { return "Suffix"; } }
        public static string TEXT_342 { get { return "Color Code"; } }
        public static string TEXT_343 { get { return "Font Code"; } }
        public static string TEXT_344 { get { return "Margin MMs"; } }
        public static string TEXT_345 { get { return "Header Color Code"; } }
        public static string TEXT_346 { get { return "Header Margin MMs"; } }
        public static string TEXT_347 { get { return "Footer Color Code"; } }
        public static string TEXT_348 { get { return "Footer Margin MMs"; } }
        /// <summary>
        /// API and request captions; TEXT_402 includes an abbreviation with a period.
        /// </summary>
        public static string TEXT_400 { get { return "API Calls"; } }
        public static string TEXT_401 { get { return "Authentication"; } }
        public static string TEXT_402 { get { return "Auth. Endpoints"; } }
        public static string TEXT_403 { get { return "Abstract"; } }
        public static string TEXT_404 { get { return "Body Content"; } }
        public static string TEXT_405 { get { return "Header Content"; } }
        /// <summary>
        /// SDK and fax captions. TEXT_414 and TEXT_415 contain .Net with its leading period.
        /// </summary>
        public static string TEXT_410 { get { return "SDK"; } }
        public static string TEXT_411 { get { return "Fax"; } }
        public static string TEXT_412 { get { return "Fax Api SDK"; } }
        public static string TEXT_413 { get { return "Management Api SDK"; } }
        public static string TEXT_414 { get { return "Desk Top Fax .Net"; } }
        public static string TEXT_415 { get { return "Cloud Fax .Net"; } }
        public static string TEXT_416 { get { return "Cloud Fax Web"; } }
        public static string TEXT_417 { get { return "On Premise Tests"; } }
        /// <summary>
        /// Repository and link captions that end the 400s band; TEXT_435 is the last key defined.
        /// </summary>
        public static string TEXT_420 { get { return "Repositories"; } }
        public static string TEXT_421 { get { return "ILD Page"; } }
        public static string TEXT_422 { get { return "DLL"; } }
        public static string TEXT_423 { get { return "Splunk"; } }
        public static string TEXT_424 { get { return "Jirra"; } }
        public static string TEXT_425 { get { return "GitHub"; } }
        public static string TEXT_428 { get { return "Home Pages"; } }
        public static string TEXT_430 { get { return "Wrapped Data"; } }
        public static string TEXT_431 { get { return "Raw Data"; } }
        public static string TEXT_432 { get { return "Logic Tables"; } }
        public static string TEXT_433 { get { return "Cover Pages"; } }
        public static string TEXT_434 { get { return "Digital Donut Link"; } }
        public static string TEXT_435 { get { return "Code Art"; } }
    }
}
