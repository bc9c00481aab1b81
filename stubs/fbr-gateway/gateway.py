"""Stand-in for FBR's Digital Invoicing gateway (gw.fbr.gov.pk), which can't be reached here.

A small HTTP server (Python standard library only) on 127.0.0.1 answering the calls FBRApiMgr makes,
from its own data file (data.json beside it): lookups by the id asked, registration type and status of
an NTN/CNIC, and invoice validation and posting by the rules of shared/fbr-api.md. Posting issues a
number for the invoice and one per item. Every call needs a bearer token the data file knows (401
otherwise); a sandbox token works on the _sb paths, a production token on the others.
Usage: python3 gateway.py PORT
"""
import json
import re
import sys
import threading
import time
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from pathlib import Path
from urllib.parse import parse_qs, urlparse

DATA = json.loads((Path(__file__).parent / "data.json").read_text())
HEADER_FIELDS = ["invoiceType", "invoiceDate", "sellerNTNCNIC", "sellerBusinessName", "sellerProvince", "sellerAddress",
                 "buyerNTNCNIC", "buyerBusinessName", "buyerProvince", "buyerAddress", "buyerRegistrationType"]
ITEM_FIELDS = ["hsCode", "rate", "uoM"]
counter = {"n": 0}
lock = threading.Lock()


def ntn_or_cnic_ok(value):
    return bool(re.fullmatch(r"\d{7}|\d{13}", str(value or "")))


def date_ok(value):
    try:
        datetime.strptime(str(value), "%Y-%m-%d")
        return True
    except ValueError:
        return False


def header_errors(inv):
    errors = [f"{f} is required" for f in HEADER_FIELDS if not str(inv.get(f) or "").strip()]
    if inv.get("invoiceType") and inv["invoiceType"] not in ("Sale Invoice", "Debit Note"):
        errors.append("invoiceType must be Sale Invoice or Debit Note")
    if inv.get("invoiceDate") and not date_ok(inv["invoiceDate"]):
        errors.append("invoiceDate must be yyyy-MM-dd")
    for f in ("sellerNTNCNIC", "buyerNTNCNIC"):
        if inv.get(f) and not ntn_or_cnic_ok(inv[f]):
            errors.append(f"{f} must have 7 or 13 digits")
    if not inv.get("items"):
        errors.append("at least one item is required")
    return errors


def item_errors(item):
    errors = [f"{f} is required" for f in ITEM_FIELDS if not str(item.get(f) or "").strip()]
    try:
        if float(item.get("quantity") or 0) <= 0:
            errors.append("quantity must be above zero")
    except (TypeError, ValueError):
        errors.append("quantity must be a number")
    return errors


def check_invoice(inv, post):
    errors = header_errors(inv)
    statuses = []
    number = None
    items = inv.get("items") or []
    item_errs = [item_errors(i) for i in items]
    valid = not errors and not any(item_errs)
    if valid and post:
        with lock:
            counter["n"] += 1
            number = f"{inv['sellerNTNCNIC']}DI{int(time.time() * 1000)}{counter['n']:03d}"
    for n, errs in enumerate(item_errs, 1):
        statuses.append({"itemSNo": str(n), "statusCode": "01" if errs else "00",
                         "status": "Invalid" if errs else "Valid",
                         "invoiceNo": f"{number}-{n}" if number else None,
                         "errorCode": "0052" if errs else "", "error": "; ".join(errs)})
    return {"invoiceNumber": number, "dated": datetime.now().strftime("%Y-%m-%d %H:%M:%S"),
            "validationResponse": {"statusCode": "00" if valid else "01", "status": "Valid" if valid else "Invalid",
                                   "error": "; ".join(errors), "invoiceStatuses": statuses}}


def lookup(path, q):
    one = lambda k: (q.get(k) or [""])[0]
    if path == "/pdi/v2/SaleTypeToRate":
        return DATA["rates"].get(one("transtypeId"), [])
    if path == "/pdi/v1/SroSchedule":
        return DATA["sroSchedules"].get(one("rate_id"), [])
    if path == "/pdi/v2/HS_UOM":
        return DATA["uoms"].get(one("hs_code"), [])
    if path == "/pdi/v2/SROItem":
        return DATA["sroItems"].get(one("sro_id"), [])
    if path == "/dist/v1/Get_Reg_Type":
        reg_no = one("Registration_No")
        known = DATA["registrations"].get(reg_no)
        return {"statuscode": "00" if known else "01", "REGISTRATION_NO": reg_no,
                "REGISTRATION_TYPE": known["type"] if known else "unregistered"}
    if path == "/dist/v1/statl":
        known = DATA["registrations"].get(one("regno"))
        return {"status code": "01", "status": known["status"] if known else "In-Active"}
    return None


class Handler(BaseHTTPRequestHandler):
    def token_env(self):
        auth = self.headers.get("Authorization", "")
        token = auth[7:].strip() if auth.startswith("Bearer ") else ""
        return DATA["tokens"].get(token)

    def answer(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if not self.token_env():
            return self.answer(401, {"error": "Unauthorized"})
        url = urlparse(self.path)
        body = lookup(url.path, parse_qs(url.query))
        self.answer(404 if body is None else 200, body if body is not None else {"error": "Not found"})

    def do_POST(self):
        m = re.fullmatch(r"/di_data/v1/di/(validateinvoicedata|postinvoicedata)(_sb)?", urlparse(self.path).path)
        if not m:
            return self.answer(404, {"error": "Not found"})
        if self.token_env() != ("sandbox" if m.group(2) else "production"):
            return self.answer(401, {"error": "Unauthorized"})
        try:
            inv = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        except ValueError:
            return self.answer(400, {"error": "Invalid JSON"})
        self.answer(200, check_invoice(inv, m.group(1) == "postinvoicedata"))

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
