// ABCD1234 - script of the sample form (stubs/sample/ABCD1234.zip), opened by the editor stand-in
// stubs/CalcToolServer. Calc Helper reads its sections in this order: the getCheckBoxList array,
// the calc_controlled array, the Global Variables marker, the dataflow up to its end marker, then
// functions, comment markers and calculated boxes.

function getCheckBoxList() {
    return [["box1_6", "box1_7"], ["box2_4"]];
}

var calc_controlled = ["box1_4", "box1_5"];

// ***** Global Variables *****
var formInstanceId = SFForms.getFormInstanceId();
var taxYear = 2024;

// ***** Dataflow *****
var ent = entity.getEntity();
SFForms.StorageManager.setValue(formInstanceId, "box1_12", entity.name);
SFForms.StorageManager.setValue(formInstanceId, "box2_6", preparer.fee);
SFForms.StorageManager.setValue(formInstanceId, individual.isSpouse ? "box1_13" : "box1_14", individual.ssn);
SFForms.StorageManager.setValue(formInstanceId, "box1_2", box1_12);
// ***** End Dataflow *****

// ***** Relevant Workflow/Spec/Formatting Notes *****
// Amounts are whole dollars; box1_5 prints without a decimal point.

// ***** Form Calcs *****
function calcTotals() {
    box1_11 = box1_4 + box1_5;
    box2_3 = box2_1 + box2_2;
    box1_4 = Math.max(box1_4, 0);
}

function formatSsn(value, sep) {
    return value.substr(0, 3) + sep + value.substr(3, 2) + sep + value.substr(5);
}

// ***** Posting Stuff *****
box3_1 = box1_11;

// ***** Call Methods/Tables *****
calcTotals();

// ***** 1D Barcodes *****
box1_15 = "*" + box1_12 + "*";
box2_7 = box1_10;

// ***** 2D Barcode(s) *****
box1_16 = formatSsn(box1_10, "-");
box2_8 = box1_16;

// ***** Scan Line *****
// ***** Scan Band *****
