/* The editor page: the form lives on the canvas as markup, each field's settings in data-* attributes.
   The program calls the js_* and get_* functions below; the page calls the program through window.external. */
var TYPES = { text: 'Single line text', email: 'Email', number: 'Number', textarea: 'Paragraph', select: 'Drop-down',
  checkbox: 'Check boxes', radio: 'Radio buttons', textblock: 'Text block', submit: 'Submit' };
var CHOICE = { select: 1, checkbox: 1, radio: 1 };
var NONAME = { textblock: 1, submit: 1 };
var MAILCHIMP = { text: 'text', email: 'email', number: 'number', phone: 'text', date: 'text', birthday: 'text',
  zip: 'text', url: 'text', imageurl: 'text', website: 'text', address: 'textarea', dropdown: 'select',
  radio: 'radio', checkbox: 'checkbox' };
var BASE_CSS = '.fb-form{max-width:600px;margin:0 auto;padding:20px;background:#fff;color:#222;' +
  'font-family:Arial,sans-serif;background-size:cover}.fb-title{margin:0 0 12px}' +
  '.fb-item{margin:0 0 12px;padding:4px;background-size:cover}.fb-label{display:block;font-weight:bold;margin:0 0 4px}' +
  '.fb-req{color:#c00;margin-left:3px}.fb-choice{display:block}.fb-item input[type=text],.fb-item input[type=email],' +
  '.fb-item input[type=number],.fb-item select,.fb-item textarea{width:100%;box-sizing:border-box;padding:5px}';
var counter = 0, sel = null, themeCss = '', jsPlugins = '', cssPlugins = '';

function $(id) { return document.getElementById(id); }
function esc(s) {
  return String(s === null || s === undefined ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;')
    .replace(/>/g, '&gt;').replace(/"/g, '&quot;');
}
function unesc(s) {
  return s.replace(/&quot;/g, '"').replace(/&#39;/g, "'").replace(/&lt;/g, '<').replace(/&gt;/g, '>')
    .replace(/&nbsp;/g, '\u00a0').replace(/&amp;/g, '&');
}
function isTrue(v) { return v === true || /^(true|1|yes)$/i.test(String(v)); }
function parse(s, d) { try { var o = JSON.parse(s); return o === null || o === undefined ? d : o; } catch (e) { return d; } }
// A call into the program; in a browser without it (chromium) the default d is the answer.
function ext(f, d) {
  try { var r = f(window.external); return r === undefined || r === null ? d : r; } catch (e) { return d; }
}
function say(msg) {
  if (ext(function (x) { x.displayAlert_(msg); return true; }, false) !== true) { try { window.alert(msg); } catch (e) { } }
}

// ---- the data model ----
function fbForm() { return $('fb_form'); }
function fbItems() {
  var box = $('fb_items'), r = [], n, i;
  if (!box) return r;
  n = box.childNodes;
  for (i = 0; i < n.length; i++) if (n[i].nodeType == 1) r.push(n[i]);
  return r;
}
function model(el) {
  var g = function (k) { return el.getAttribute('data-' + k) || ''; };
  return { id: el.getAttribute('id'), type: g('type'), name: g('name'), label: g('label'), required: g('required') == '1',
    options: parse(g('options') || '[]', []), price: g('price'), cond: g('cond'), bg: g('bg') };
}
function models() { var r = [], its = fbItems(), i; for (i = 0; i < its.length; i++) r.push(model(its[i])); return r; }
function named() { var r = [], m = models(), i; for (i = 0; i < m.length; i++) if (!NONAME[m[i].type]) r.push(m[i]); return r; }
function setAttr(el, k, v) { if (v === '' || v === null || v === undefined) el.removeAttribute(k); else el.setAttribute(k, v); }
function store(el, m) {
  el.setAttribute('id', m.id);
  el.className = 'fb-item fb-' + m.type + (el === sel ? ' ed-sel' : '');
  setAttr(el, 'data-type', m.type);
  setAttr(el, 'data-name', NONAME[m.type] ? '' : m.name);
  setAttr(el, 'data-label', m.label);
  setAttr(el, 'data-required', m.required && !NONAME[m.type] ? '1' : '');
  setAttr(el, 'data-options', CHOICE[m.type] ? JSON.stringify(m.options) : '');
  setAttr(el, 'data-price', NONAME[m.type] ? '' : m.price);
  setAttr(el, 'data-cond', NONAME[m.type] ? '' : m.cond);
  setAttr(el, 'data-bg', m.bg);
  setAttr(el, 'style', m.bg ? bgStyle(m.bg, false) : '');
  el.innerHTML = fieldHtml(m);
}
function itemByName(n) { var its = fbItems(), i; for (i = 0; i < its.length; i++) if (its[i].getAttribute('data-name') === n) return its[i]; return null; }
function cleanName(s) { return String(s || '').replace(/[^A-Za-z0-9_\-]/g, '_'); }
function uniqueName(n, self) {
  var base = cleanName(n) || 'field', r = base, k = 1, o;
  while ((o = itemByName(r)) && o !== self) r = base + '_' + (k++);
  return r;
}
function fixCounter() {
  var its = fbItems(), i, n;
  for (i = 0; i < its.length; i++) {
    n = /^fbi(\d+)$/.exec(its[i].getAttribute('id') || '');
    if (n && parseInt(n[1], 10) > counter) counter = parseInt(n[1], 10);
  }
}
function formName() { var f = fbForm(); return f ? f.getAttribute('data-name') || '' : ''; }
function newForm() {
  $('ed_canvas').innerHTML = '<div id="fb_form" class="fb-form" data-name="Form"><h2 class="fb-title">Form</h2>' +
    '<div id="fb_items" class="fb-items"></div></div>';
}

// ---- markup of a field (the same in the editor and in the published form) ----
function fieldHtml(m) {
  var n = esc(m.name), id = 'f_' + n, req = m.required ? ' required' : '', o = m.options, h = '', i;
  var lab = esc(m.label) + (m.required ? '<span class="fb-req">*</span>' : '');
  if (m.type == 'textblock') return '<p class="fb-text">' + esc(m.label).replace(/\r?\n/g, '<br>') + '</p>';
  if (m.type == 'submit') return '<input type="submit" class="fb-button" value="' + esc(m.label || 'Submit') + '">';
  if (m.type == 'checkbox' || m.type == 'radio') {
    for (i = 0; i < o.length; i++) {
      h += '<label class="fb-choice"><input type="' + m.type + '" name="' + n + (m.type == 'checkbox' ? '[]' : '') +
        '" value="' + esc(o[i]) + '"' + (m.type == 'radio' && i === 0 ? req : '') + '> ' + esc(o[i]) + '</label>';
    }
    return '<span class="fb-label">' + lab + '</span><div class="fb-choices">' + h + '</div>';
  }
  h = '<label class="fb-label" for="' + id + '">' + lab + '</label>';
  if (m.type == 'textarea') return h + '<textarea id="' + id + '" name="' + n + '" rows="4"' + req + '></textarea>';
  if (m.type == 'select') {
    h += '<select id="' + id + '" name="' + n + '"' + req + '><option value=""></option>';
    for (i = 0; i < o.length; i++) h += '<option value="' + esc(o[i]) + '">' + esc(o[i]) + '</option>';
    return h + '</select>';
  }
  return h + '<input type="' + m.type + '" id="' + id + '" name="' + n + '"' + (m.type == 'number' ? ' step="any"' : '') + req + '>';
}
function fileUrl(p) {
  if (/^[a-z][a-z0-9+.\-]*:\/\//i.test(p)) return p;
  if (/^[A-Za-z]:[\\\/]/.test(p)) return 'file:///' + p.replace(/\\/g, '/');
  return p.replace(/\\/g, '/');
}
// In published pages an image is images/<file name>, beside the page.
function bgStyle(path, pub) {
  var u = pub ? 'images/' + path.replace(/^.*[\\\/]/, '') : fileUrl(path);
  return "background-image:url('" + u.replace(/['()]/g, '') + "')";
}

// ---- changes, selection and the property panel ----
function change(fn) {
  var before = js_get_html();
  fn();
  if (js_get_html() !== before) ext(function (x) { x.pushUndo_(before); return true; }, true);
}
function select(el) {
  if (sel) sel.className = sel.className.replace(/ ed-sel/g, '');
  sel = el || null;
  if (sel) sel.className += ' ed-sel';
  showProps();
}
function insertItem(el) {
  var box = $('fb_items'), its = fbItems(), last = its[its.length - 1];
  if (sel && sel.parentNode === box) box.insertBefore(el, sel.nextSibling);
  else if (last && last.getAttribute('data-type') == 'submit') box.insertBefore(el, last);
  else box.appendChild(el);
}
function newItem(m) {
  var el = document.createElement('div');
  counter++;
  m.id = 'fbi' + counter;
  if (!NONAME[m.type]) m.name = uniqueName(m.name || m.type + counter);
  store(el, m);
  insertItem(el);
  return el;
}
function addField(type) {
  var el;
  change(function () {
    el = newItem({ type: type, name: '', label: type == 'textblock' ? 'Some text for the form.' : TYPES[type],
      required: false, options: CHOICE[type] ? ['Option 1', 'Option 2', 'Option 3'] : [], price: '', cond: '', bg: '' });
  });
  select(el);
  return el;
}
function move(d) {
  if (!sel) return;
  var its = fbItems(), i, box = $('fb_items');
  for (i = 0; i < its.length; i++) if (its[i] === sel) break;
  if (d < 0 && i > 0) change(function () { box.insertBefore(sel, its[i - 1]); });
  if (d > 0 && i < its.length - 1) change(function () { box.insertBefore(its[i + 1], sel); });
}
function removeSelected() {
  if (!sel) return;
  var el = sel;
  change(function () { el.parentNode.removeChild(el); });
  sel = null;
  showProps();
}
function field(label, html) { return '<label>' + label + html + '</label>'; }
function textInput(prop, v) { return '<input type="text" id="p_' + prop + '" data-prop="' + prop + '" value="' + esc(v) + '">'; }
function checkInput(prop, on, dis) {
  return '<input type="checkbox" id="p_' + prop + '" data-prop="' + prop + '"' + (on ? ' checked' : '') + (dis ? ' disabled' : '') + '> ';
}
function showProps() {
  var p = $('ed_props'), f = fbForm(), h, m;
  if (!p || !f) return;
  if (!sel) {
    h = '<h3>Form</h3>' + field('Form name', textInput('fname', formName())) +
      '<label>' + checkInput('store', !f.getAttribute('data-nodb')) + 'Store submissions in database</label>' +
      '<label>' + checkInput('attach', !f.getAttribute('data-noattach')) + 'Attach submissions to email</label>' +
      '<button type="button" data-act="bg">Background image</button>';
  } else {
    m = model(sel);
    h = '<h3>' + esc(TYPES[m.type] || m.type) + '</h3>' + field(m.type == 'textblock' ? 'Text' : 'Label',
      m.type == 'textblock' ? '<textarea id="p_label" data-prop="label" rows="4">' + esc(m.label) + '</textarea>' : textInput('label', m.label));
    if (!NONAME[m.type]) {
      h += field('Name', textInput('name', m.name)) + '<label>' + checkInput('required', m.required) + 'Required</label>';
    }
    if (CHOICE[m.type]) {
      h += field('Options (one a line)', '<textarea id="p_options" data-prop="options" rows="5">' + esc(m.options.join('\n')) + '</textarea>') +
        '<button type="button" data-act="predef" id="p_predef">Predefined options</button>';
    }
    if (!NONAME[m.type]) h += field('Price (payments)', textInput('price', m.price)) + field('Show only if (name = value)', textInput('cond', m.cond));
    h += '<p><button type="button" data-act="up">Move up</button><button type="button" data-act="down">Move down</button>' +
      '<button type="button" data-act="del">Delete</button><button type="button" data-act="bg">Background image</button></p>';
  }
  p.innerHTML = h;
}
function ruleOf(text) {
  var r = /^\s*([A-Za-z0-9_\-]+)\s*(!=|==|=)\s*(.*?)\s*$/.exec(text || '');
  return r ? { 'if': r[1], op: r[2] == '!=' ? '!=' : '==', value: r[3] } : null;
}
function ruleAccepted(answer) {
  var a = String(answer);
  if (a === '' || /^(ok|true|yes|1|valid)$/i.test(a)) return '';
  return /^(false|no|0|invalid)$/i.test(a) ? 'The condition is not valid.' : a;
}
function setProp(prop, t) {
  var v = t.type == 'checkbox' ? t.checked : t.value, f = fbForm(), m, r, msg;
  if (prop == 'fname') {
    var old = formName(), nn = String(v).replace(/[,\s]+/g, ' ').replace(/^\s+|\s+$/g, '');
    if (!nn || nn == old) { showProps(); return; }
    change(function () { f.setAttribute('data-name', nn); f.getElementsByTagName('h2')[0].innerHTML = esc(nn); });
    ext(function (x) { x.updateNameInSettings_(nn + ',' + old); return true; }, true);
    return;
  }
  if (prop == 'store' || prop == 'attach') {
    if (v && !(prop == 'store' ? ext(function (x) { return x.canStoreInDataBase(); }, true) : ext(function (x) { return x.canAttachToMail(); }, true))) {
      say(prop == 'store' ? 'Storing submissions in a database is not enabled.' : 'Attaching submissions to email is not enabled.');
      t.checked = false;
      return;
    }
    change(function () { setAttr(f, prop == 'store' ? 'data-nodb' : 'data-noattach', v ? '' : '1'); });
    return;
  }
  if (!sel) return;
  m = model(sel);
  if (prop == 'label') m.label = v;
  else if (prop == 'required') m.required = v;
  else if (prop == 'options') m.options = lines(v);
  else if (prop == 'name') {
    r = cleanName(v);
    if (!r || (itemByName(r) && itemByName(r) !== sel)) { say('The name "' + v + '" is empty or already used.'); showProps(); return; }
    m.name = r;
  } else if (prop == 'price') {
    r = String(v).replace(/^\s+|\s+$/g, '');
    if (r !== '' && !ext(function (x) { return x.canEnablePayments(); }, true)) {
      ext(function (x) { x.displayAlertEnablePayments(); return true; }, true); showProps(); return;
    }
    if (r !== '' && isNaN(parseFloat(r))) { say('The price must be a number.'); showProps(); return; }
    m.price = r === '' ? '' : String(parseFloat(r));
  } else if (prop == 'cond') {
    r = ruleOf(v);
    if (String(v).replace(/\s/g, '') === '') m.cond = '';
    else {
      msg = !r || !itemByName(r['if']) || r['if'] == m.name ? 'Write the condition as: name of another field = value.' :
        ruleAccepted(ext(function (x) { return x.validateConditionalRule_(JSON.stringify({ name: m.name, 'if': r['if'], op: r.op, value: r.value })); }, ''));
      if (msg) { say(msg); showProps(); return; }
      m.cond = r['if'] + ' ' + (r.op == '!=' ? '!=' : '=') + ' ' + r.value;
    }
  }
  change(function () { store(sel, m); });
  if (prop == 'name' || prop == 'price' || prop == 'cond') showProps();
}
function lines(v) {
  var a = String(v).split(/\r?\n/), r = [], i, s;
  for (i = 0; i < a.length; i++) { s = a[i].replace(/^\s+|\s+$/g, ''); if (s) r.push(s); }
  return r;
}
function act(a) {
  if (a == 'up') move(-1);
  else if (a == 'down') move(1);
  else if (a == 'del') removeSelected();
  else if (a == 'bg') { var id = sel ? sel.getAttribute('id') : 'fb_form'; ext(function (x) { x.getBackGroundImage_(id); return true; }, true); }
  else if (a == 'predef' && sel) {
    var sid = sel.getAttribute('id');
    ext(function (x) { x.getPredefinedList_(sid); return true; }, true);
    ext(function (x) { return x.resetFocus('p_predef'); }, true);
  }
}
function onClick(e) {
  var t = e.target;
  while (t && t.nodeType == 1) {
    if (t.getAttribute('data-add')) { addField(t.getAttribute('data-add')); return; }
    if (t.getAttribute('data-act')) { act(t.getAttribute('data-act')); return; }
    if (/\bfb-item\b/.test(t.className || '')) { select(t); return; }
    if (t.id == 'ed_canvas' || t.id == 'fb_form') { select(null); return; }
    if (t.id == 'ed_props' || t.id == 'ed_palette') return;
    t = t.parentNode;
  }
}
function onChange(e) { var t = e.target, p = t && t.getAttribute ? t.getAttribute('data-prop') : ''; if (p) setProp(p, t); }

// ---- the program's calls: the form's markup, counters and undo ----
function js_get_html() {
  var c = $('ed_canvas'), h;
  if (sel) sel.className = sel.className.replace(/ ed-sel/g, '');
  h = c.innerHTML;
  if (sel) sel.className += ' ed-sel';
  return h;
}
function js_put_html(html) {
  $('ed_canvas').innerHTML = html === null || html === undefined ? '' : String(html);
  if (!fbForm() || !$('fb_items')) newForm();
  sel = null;
  fixCounter();
  showProps();
  return '';
}
function js_get_Counters() { return String(counter); }
function js_put_Counters(c) { var n = parseInt(c, 10); counter = 0; fixCounter(); if (!isNaN(n) && n > counter) counter = n; return ''; }
function js_undo_change(markup) { return js_put_html(markup); }
function js_redo_change(markup) { return js_put_html(markup); }
function js_refresh_editor() { var its = fbItems(), i; for (i = 0; i < its.length; i++) store(its[i], model(its[i])); showProps(); return ''; }
function js_force_resize() { return ''; }
function js_reset_styles() {
  change(function () {
    var its = fbItems(), i, m, f = fbForm();
    f.removeAttribute('style'); f.removeAttribute('data-bg');
    for (i = 0; i < its.length; i++) { m = model(its[i]); m.bg = ''; store(its[i], m); }
  });
  return '';
}
function js_reset_focus(el) {
  try { if (typeof el == 'string') el = $(el); if (el && el.focus) el.focus(); } catch (e) { }
  return '';
}

// ---- selection, clipboard ----
function activeInput() {
  try {
    var a = document.activeElement;
    if (a && (/^textarea$/i.test(a.tagName) || (/^input$/i.test(a.tagName) && !/^(checkbox|radio|button|submit)$/i.test(a.type)))) return a;
  } catch (e) { }
  return null;
}
function js_isitemselected() { return sel ? 'YES' : 'NO'; }
function js_focused() { return activeInput() ? 'YES' : 'NO'; }
function js_input_text_selected() {
  var a = activeInput();
  try { return a && a.selectionStart != a.selectionEnd ? 'YES' : 'NO'; } catch (e) { return 'NO'; }
}
function js_copy() {
  if (!sel) return '';
  sel.className = sel.className.replace(/ ed-sel/g, '');
  var h = sel.outerHTML;
  sel.className += ' ed-sel';
  return h;
}
function js_cut() { var h = js_copy(); removeSelected(); return h; }
function js_delete() { removeSelected(); return ''; }
// An item's text is read from its opening tag only, so nothing in the clipboard text runs or loads.
function itemOf(text) {
  var s = String(text === null || text === undefined ? '' : text).replace(/^\s+|\s+$/g, ''), t = /^<div\b([^>]*)>/i.exec(s), a = {}, re = /([\w\-]+)\s*=\s*"([^"]*)"/g, r;
  if (!t || !/<\/div>$/i.test(s)) return null;
  while ((r = re.exec(t[1]))) a[r[1].toLowerCase()] = unesc(r[2]);
  if (!TYPES[a['data-type']] || !/\bfb-item\b/.test(a['class'] || '')) return null;
  return { type: a['data-type'], name: a['data-name'] || '', label: a['data-label'] || '', required: a['data-required'] == '1',
    options: parse(a['data-options'] || '[]', []), price: a['data-price'] || '', cond: a['data-cond'] || '', bg: a['data-bg'] || '' };
}
function js_isitem(text) { return itemOf(text) ? 'YES' : 'NO'; }
function js_paste(text) {
  var m = itemOf(text), el;
  if (!m) return 'NO';
  change(function () { el = newItem(m); });
  select(el);
  return 'YES';
}
function js_form_is_empty() { return fbItems().length ? 'false' : 'true'; }

// ---- names, validation, payments, conditions ----
function namesOf(types) { var r = [], m = named(), i; for (i = 0; i < m.length; i++) if (!types || types[m[i].type]) r.push(m[i].name); return r; }
function get_elements_names(paymentsEnabled) { var r = namesOf(null); if (isTrue(paymentsEnabled)) r.push('payment_total'); return r.join(','); }
function get_email_names() { return namesOf({ email: 1 }).join(','); }
function get_contactlist_names() { return namesOf({ email: 1, text: 1 }).join(','); }
function validation() {
  var r = [], m = named(), i, o;
  for (i = 0; i < m.length; i++) {
    o = { name: m[i].name, type: m[i].type, required: m[i].required, label: m[i].label };
    if (CHOICE[m[i].type]) o.options = m[i].options;
    r.push(o);
  }
  return JSON.stringify({ fields: r });
}
function js_get_validation() { return validation(); }
function js_get_validation_for_server() { return validation(); }
function js_get_validation_for_client() {
  var r = {}, m = named(), i, o;
  for (i = 0; i < m.length; i++) {
    o = {};
    if (m[i].required) o.required = true;
    if (m[i].type == 'email' || m[i].type == 'number') o[m[i].type] = true;
    r[m[i].name] = o;
  }
  return JSON.stringify({ rules: r });
}
function js_put_validation(v) {
  var f = parse(v, {}).fields || [], i, el, m;
  for (i = 0; i < f.length; i++) {
    el = f[i] && itemByName(f[i].name);
    if (el && model(el).required !== !!f[i].required) { m = model(el); m.required = !!f[i].required; store(el, m); }
  }
  return '';
}
function payments(server) {
  var r = [], m = named(), i, o;
  for (i = 0; i < m.length; i++) {
    if (m[i].price === '') continue;
    o = { name: m[i].name, price: m[i].price };
    if (server) { o.type = m[i].type; o.label = m[i].label; if (CHOICE[m[i].type]) o.options = m[i].options; }
    r.push(o);
  }
  return JSON.stringify(r);
}
function js_get_payments_rules() { return payments(false); }
function js_get_payments_rules_for_server() { return payments(true); }
function js_put_payments_rules(rules) {
  var l = parse(rules, []), i, el, m;
  for (i = 0; l && i < l.length; i++) {
    el = l[i] && itemByName(l[i].name);
    if (el && model(el).price !== String(l[i].price || '')) { m = model(el); m.price = String(l[i].price || ''); store(el, m); }
  }
  return '';
}
function js_get_conditional_rules_for_server() {
  var r = [], m = named(), i, c;
  for (i = 0; i < m.length; i++) {
    c = ruleOf(m[i].cond);
    if (c) r.push({ name: m[i].name, 'if': c['if'], op: c.op, value: c.value });
  }
  return JSON.stringify(r);
}
function js_disable_store_in_database() { var f = fbForm(); if (f) f.setAttribute('data-nodb', '1'); showProps(); return ''; }
function js_disable_attach_to_mail() { var f = fbForm(); if (f) f.setAttribute('data-noattach', '1'); showProps(); return ''; }

// ---- theme, images, option lists ----
function js_apply_theme(theme, jsPluginsList, cssPluginsList) {
  themeCss = theme ? String(theme) : '';
  jsPlugins = jsPluginsList ? String(jsPluginsList) : '';
  cssPlugins = cssPluginsList ? String(cssPluginsList) : '';
  $('theme').textContent = themeCss;
  return '';
}
function js_apply_background_image(id, path) {
  var el = !id || id == 'fb_form' ? fbForm() : $(id), m;
  if (!el || !path || (el !== fbForm() && !/\bfb-item\b/.test(el.className))) return '';
  change(function () {
    if (el === fbForm()) { el.setAttribute('data-bg', path); el.setAttribute('style', bgStyle(path, false)); }
    else { m = model(el); m.bg = String(path); store(el, m); }
  });
  return '';
}
function js_get_images_applied() {
  var r = [], f = fbForm(), m = models(), i, b;
  for (i = -1; i < m.length; i++) {
    b = i < 0 ? (f && f.getAttribute('data-bg')) : m[i].bg;
    if (b && r.indexOf(b) < 0) r.push(b);
  }
  return JSON.stringify(r);
}
// The program sends {"list": ["a","b"]}; values are not escaped there, so a list JSON cannot read is split by hand.
function js_apply_list(id, json) {
  var el = $(id), o = parse(json, null), l, s, m;
  if (o && o.list) l = o.list;
  else {
    s = String(json || '');
    s = s.substring(s.indexOf('[') + 1, s.lastIndexOf(']')).replace(/^\s*"|"\s*$/g, '');
    l = s ? s.split(/"\s*,\s*"/) : [];
  }
  if (!el || !CHOICE[el.getAttribute('data-type')] || !l.length) return '';
  change(function () { m = model(el); m.options = l; store(el, m); });
  if (el === sel) showProps();
  return '';
}

// ---- Mailchimp ----
function js_get_mailchimp_field_type(type) { var t = String(type || '').toLowerCase(); return MAILCHIMP[t] || (TYPES[t] ? t : 'text'); }
function js_get_mailchimp_subscribe() { return JSON.stringify(namesOf({ checkbox: 1 })); }
function js_create_mailchimp_fields(data) {
  var l = parse(data, []), made = [], i;
  if (l && l.fields) l = l.fields;
  if (!l || !l.length) return '';
  change(function () {
    for (i = 0; i < l.length; i++) {
      var d = l[i] || {}, t = js_get_mailchimp_field_type(d.type), el;
      if (NONAME[t]) t = 'text';
      el = newItem({ type: t, name: d.tag || d.name || t, label: d.name || d.tag || TYPES[t], required: isTrue(d.required),
        options: CHOICE[t] ? (d.options || d.choices || ['Option 1', 'Option 2']) : [], price: '', cond: '', bg: '' });
      made.push(el.getAttribute('data-name'));
    }
  });
  showProps();
  return made.join(',');
}

// ---- publishing ----
function js_get_publish_header(flag) {
  var h = '<meta charset="utf-8">\n', p, i;
  if (/responsive/i.test(String(ext(function (x) { return x.getThemeType(); }, 'responsive')))) {
    h += '<meta name="viewport" content="width=device-width, initial-scale=1">\n';
  }
  h += '<style>' + BASE_CSS + '</style>\n<style id="theme">' + themeCss + '</style>\n';
  p = lines(cssPlugins.replace(/[,;]/g, '\n'));
  for (i = 0; i < p.length; i++) h += '<link rel="stylesheet" href="' + esc(p[i]) + '">\n';
  p = lines(jsPlugins.replace(/[,;]/g, '\n'));
  for (i = 0; i < p.length; i++) h += '<script src="' + esc(p[i]) + '"><\/script>\n';
  return h;
}
function js_get_publish_body(flag, actionUrl, typeAction) {
  var f = fbForm(), m = models(), t = String(typeAction || ''), get = /^get$/i.test(t), h, i, sub = false;
  h = '<form id="fb_form" class="fb-form" action="' + esc(actionUrl || '') + '" method="' + (get ? 'get' : 'post') + '"' +
    (t && !get && !/^post$/i.test(t) ? ' data-action-type="' + esc(t) + '"' : '') +
    (f && f.getAttribute('data-bg') ? ' style="' + esc(bgStyle(f.getAttribute('data-bg'), true)) + '"' : '') + '>\n' +
    '<h2 class="fb-title">' + esc(formName()) + '</h2>\n';
  for (i = 0; i < m.length; i++) {
    if (m[i].type == 'submit') sub = true;
    h += '<div class="fb-item fb-' + m[i].type + '"' + (m[i].bg ? ' style="' + esc(bgStyle(m[i].bg, true)) + '"' : '') + '>' + fieldHtml(m[i]) + '</div>\n';
  }
  if (!sub) h += '<div class="fb-item fb-submit">' + fieldHtml({ type: 'submit', label: 'Submit' }) + '</div>\n';
  return h + '</form>';
}
function page(actionUrl, typeAction) {
  var title = ext(function (x) { return x.projectName(); }, '') || formName();
  return '<!DOCTYPE html>\n<html>\n<head>\n' + js_get_publish_header(false) + '<title>' + esc(title) + '</title>\n</head>\n<body>\n' +
    js_get_publish_body(false, actionUrl, typeAction) + '\n</body>\n</html>\n';
}
function js_get_publish_html(actionUrl, typeAction) { return page(actionUrl, typeAction); }
function js_get_preview_html() { return page('#', ''); }
function iframe(src) {
  return '<iframe src="' + esc(src) + '" title="' + esc(formName()) + '" width="100%" height="' + (160 + 80 * fbItems().length) +
    '" frameborder="0" style="border:0"></iframe>';
}
function js_get_embedded_code(idSlug) {
  var u = String(idSlug || '');
  return ext(function (x) { return x.useColorbox(); }, false) ? js_get_colorbox_head(u) + '\n' + js_get_colorbox_body(u) : iframe(u);
}
function js_get_manual_iframe() { return iframe(ext(function (x) { return x.projectName(); }, '').replace(/\.[^.]*$/, '') + '_files/index.html'); }
function js_get_colorbox_head(url) {
  var t = parseInt(ext(function (x) { return x.getColorboxAutoTime(); }, 0), 10) || 0;
  return '<style>.fb-popup{position:fixed;left:0;top:0;right:0;bottom:0;background:rgba(0,0,0,.6);z-index:9999}' +
    '.fb-popup iframe{display:block;width:90%;max-width:700px;height:85%;margin:4% auto;border:0;background:#fff}</style>\n' +
    '<script>function fbOpenForm(){var d=document.createElement("div"),f=document.createElement("iframe");d.className="fb-popup";' +
    'f.src=' + JSON.stringify(String(url || '')).replace(/</g, '\\u003c') + ';d.appendChild(f);' +
    'd.onclick=function(){document.body.removeChild(d);};document.body.appendChild(d);return false;}' +
    (t > 0 ? 'window.onload=function(){setTimeout(fbOpenForm,' + t * 1000 + ');};' : '') + '<\/script>';
}
function js_get_colorbox_body(url) {
  return '<a href="' + esc(url || '') + '" class="fb-popup-link" onclick="return fbOpenForm();">' + esc(formName() || 'Open the form') + '</a>';
}

// ---- start ----
$('fb_base').textContent = BASE_CSS;
themeCss = $('theme').textContent; // the project's theme, written into the working copy by the core
js_put_html('');
try { document.addEventListener('click', onClick, false); document.addEventListener('change', onChange, false); } catch (e) { }
