<?php
// The exported form's server side. The form (index.html) posts here; the export writes beside this
// script the form's rules (rules.json: validation, payments, conditions) and settings (settings.php).
// A submission is checked against the rules, mailed, stored (CSV file, MySQL table), subscribed to
// the newsletter and answered as the redirect setting says.
$dir = __DIR__;
$rules = json_decode(file_get_contents($dir . '/rules.json'), true);
$s = require $dir . '/settings.php';

if ($_SERVER['REQUEST_METHOD'] !== 'POST') {
    header('Location: index.html', true, 303);
    exit;
}

function fb_raw($n) { return isset($_POST[$n]) ? $_POST[$n] : ''; }
function fb_value($n) {
    $v = fb_raw($n);
    return trim(is_array($v) ? implode(', ', array_map('strval', $v)) : (string)$v);
}
function fb_h($t) { return nl2br(htmlspecialchars($t, ENT_QUOTES, 'UTF-8')); }
function fb_header($t) { return str_replace(array("\r", "\n"), '', $t); }

// Fields hidden by their condition are neither required nor kept.
$hidden = array();
foreach ($rules['conditions'] as $c) {
    $raw = fb_raw($c['if']);
    $match = is_array($raw) ? in_array((string)$c['value'], $raw, true) : fb_value($c['if']) === (string)$c['value'];
    if ($c['op'] === '!=' ? $match : !$match) $hidden[$c['name']] = true;
}

// Server validation
$values = array();
$labels = array();
$errors = array();
foreach ($rules['validation']['fields'] as $f) {
    $n = $f['name'];
    $label = isset($f['label']) && $f['label'] !== '' ? $f['label'] : $n;
    $labels[$n] = $label;
    $values[$n] = '';
    if (isset($hidden[$n])) continue;
    $v = fb_value($n);
    if ($v === '') {
        if (!empty($f['required'])) $errors[] = "$label is required.";
        continue;
    }
    if ($f['type'] === 'email' && !filter_var($v, FILTER_VALIDATE_EMAIL)) $errors[] = "$label is not a valid email address.";
    if ($f['type'] === 'number' && !is_numeric($v)) $errors[] = "$label must be a number.";
    if (isset($f['options'])) {
        foreach ((array)fb_raw($n) as $o) {
            if (!in_array((string)$o, array_map('strval', $f['options']), true)) { $errors[] = "$label has a value that is not one of its choices."; break; }
        }
    }
    $values[$n] = $v;
}

if ($errors) {
    http_response_code(400);
    echo "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" . fb_h($s['formName']) . "</title></head><body>\n";
    echo "<p>The form could not be sent:</p>\n<ul>\n";
    foreach ($errors as $e) echo '<li>' . fb_h($e) . "</li>\n";
    echo "</ul>\n<p><a href=\"javascript:history.back()\">Back to the form</a></p>\n</body></html>\n";
    exit;
}

// Payment rules: the fixed price plus the price of each answered priced field.
if (!empty($s['paymentPresent']) || $rules['payments']) {
    $total = is_numeric($s['fixedPrice']) ? (float)$s['fixedPrice'] : 0;
    foreach ($rules['payments'] as $p) {
        $n = $p['name'];
        if (!isset($values[$n]) || $values[$n] === '' || !is_numeric($p['price'])) continue;
        if ($p['type'] === 'number') $total += $p['price'] * (float)$values[$n];
        elseif ($p['type'] === 'checkbox') $total += $p['price'] * count((array)fb_raw($n));
        else $total += $p['price'];
    }
    $values['payment_total'] = number_format($total, 2, '.', '');
    $labels['payment_total'] = 'Total' . ($s['currency'] !== '' ? ' (' . $s['currency'] . ')' : '');
}

// Email notification and autoresponder
function fb_fill($text, $values, $labels, $form) {
    $all = '';
    foreach ($values as $n => $v) $all .= $labels[$n] . ': ' . $v . "\n";
    $text = str_replace(array('[form_name]', '[all_fields]'), array($form, $all), $text);
    foreach ($values as $n => $v) $text = str_replace('[' . $n . ']', $v, $text);
    return $text;
}
function fb_address($a, $values) {
    $a = trim($a);
    if (isset($values[$a])) $a = $values[$a];
    return filter_var($a, FILTER_VALIDATE_EMAIL) ? $a : '';
}
function fb_mail($to, $from, $subject, $body, $extra) {
    $h = 'From: ' . fb_header($from) . "\r\nMIME-Version: 1.0\r\nContent-Type: text/plain; charset=utf-8\r\n" . $extra;
    return @mail($to, '=?UTF-8?B?' . base64_encode(fb_header($subject)) . '?=', $body, $h);
}
$form = $s['formName'];
if (!empty($s['notifPresent']) && $s['notifTo'] !== '') {
    $extra = '';
    if ($s['notifCc'] !== '') $extra .= 'Cc: ' . fb_header($s['notifCc']) . "\r\n";
    if ($s['notifBcc'] !== '') $extra .= 'Bcc: ' . fb_header($s['notifBcc']) . "\r\n";
    $reply = fb_address($s['notifReplyTo'], $values);
    if ($reply !== '') $extra .= 'Reply-To: ' . $reply . "\r\n";
    fb_mail(fb_header($s['notifTo']), $s['notifFrom'], fb_fill($s['notifSubject'], $values, $labels, $form),
        fb_fill($s['notifBody'], $values, $labels, $form), $extra);
}
if (!empty($s['autoPresent'])) {
    $to = fb_address($s['autoTo'], $values);
    if ($to !== '') fb_mail($to, $s['autoFrom'], fb_fill($s['autoSubject'], $values, $labels, $form),
        fb_fill($s['autoBody'], $values, $labels, $form), '');
}

// Saving: the CSV file beside this script, the MySQL table (values as parameters).
$when = date('Y-m-d H:i:s');
if (!empty($s['filePresent'])) {
    $name = preg_replace('/^.*[\\\\\\/]/', '', $s['fileName']);
    $file = $dir . '/' . ($name !== '' ? $name : 'submissions.csv');
    $fh = fopen($file, 'a');
    flock($fh, LOCK_EX);
    if (filesize($file) === 0) fputcsv($fh, array_merge(array('submitted_at'), array_keys($values)));
    fputcsv($fh, array_merge(array($when), array_values($values)));
    flock($fh, LOCK_UN);
    fclose($fh);
}
if (!empty($s['databasePresent'])) {
    $q = function ($n) { return '`' . str_replace('`', '``', $n) . '`'; };
    $pdo = new PDO('mysql:host=' . $s['server'] . ';port=' . (int)$s['port'] . ';dbname=' . $s['database'] . ';charset=utf8mb4',
        $s['userName'], $s['password'], array(PDO::ATTR_ERRMODE => PDO::ERRMODE_EXCEPTION));
    $cols = array_map($q, array_keys($values));
    $pdo->exec('CREATE TABLE IF NOT EXISTS ' . $q($s['tableName']) . ' (id INT AUTO_INCREMENT PRIMARY KEY, submitted_at DATETIME'
        . ($cols ? ', ' . implode(' TEXT, ', $cols) . ' TEXT' : '') . ') CHARACTER SET utf8mb4');
    // A table made before the form gained a field gets its column.
    $have = array_map('strtolower', $pdo->query('SHOW COLUMNS FROM ' . $q($s['tableName']))->fetchAll(PDO::FETCH_COLUMN));
    foreach (array_keys($values) as $n) {
        if (!in_array(strtolower($n), $have, true)) $pdo->exec('ALTER TABLE ' . $q($s['tableName']) . ' ADD COLUMN ' . $q($n) . ' TEXT');
    }
    $st = $pdo->prepare('INSERT INTO ' . $q($s['tableName']) . ' (submitted_at' . ($cols ? ', ' . implode(', ', $cols) : '')
        . ') VALUES (?' . str_repeat(', ?', count($cols)) . ')');
    $st->execute(array_merge(array($when), array_values($values)));
}

// Newsletter: the submitter joins the Mailchimp list through its API ("pending" until confirmed with
// double opt-in) when the subscribe box is ticked (or always) and the unsubscribe box is not.
if (!empty($s['newsletter'])) {
    $n = $s['newsletter'];
    $email = fb_value($n['emailField']);
    if ($email !== '' && ($n['subscribeField'] === '' || fb_value($n['subscribeField']) !== '')
        && ($n['unsubscribeField'] === '' || fb_value($n['unsubscribeField']) === '')) {
        $merge = array();
        foreach ($n['fields'] as $tag => $e) $merge[$tag] = fb_value($e);
        $body = json_encode(array('email_address' => $email, 'status' => $n['doubleOptin'] ? 'pending' : 'subscribed', 'merge_fields' => (object)$merge));
        @file_get_contents($n['apiUrl'], false, stream_context_create(array('http' => array('method' => 'POST', 'ignore_errors' => true, 'timeout' => 15,
            'header' => 'Authorization: Basic ' . base64_encode('user:' . $n['apiKey']) . "\r\nContent-Type: application/json\r\n", 'content' => $body))));
    }
}

// Redirect: 0 go to page, 1 confirmation page, otherwise the message in place of the form.
$type = (int)$s['redirectType'];
if ($type === 0 && $s['gotoPage'] !== '') {
    header('Location: ' . fb_header($s['gotoPage']), true, 303);
} elseif ($type === 1) {
    header('Location: confirmation.html', true, 303);
} else {
    $page = file_get_contents($dir . '/index.html');
    $message = '<div class="fb-form"><p class="fb-message">' . fb_h($s['inLine']) . '</p></div>';
    echo preg_replace_callback('#<form\b.*</form>#s', function ($m) use ($message) { return $message; }, $page);
}
