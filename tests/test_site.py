import os, re, sqlite3, subprocess, time, urllib.parse, urllib.request
import pytest

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
BASE = 'http://127.0.0.1:8080/'
WAITING = [('C1', 'Alpha <College>', '1 Main Rd', 'North', 'Kerala', 'Kochi', 'alpha.example.org', 'a@alpha.org', '111', 1),
           ('C2', 'Beta College', '2 Hill Rd', 'South', 'Goa', 'Panaji', 'beta.example.org', 'b@beta.org', '222', 1)]


class Browser:
    def __init__(self):
        self.opener = urllib.request.build_opener(urllib.request.HTTPCookieProcessor())

    def open(self, url, data=None):
        r = self.opener.open(BASE + url, data and urllib.parse.urlencode(data).encode())
        self.url, self.page = r.url[len(BASE):], r.read().decode()
        return self.page

    def post(self, target='', argument='', **fields):  # what __doPostBack or a submit button sends
        hidden = dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', self.page))
        return self.open(self.url, dict(hidden, __EVENTTARGET=target, __EVENTARGUMENT=argument, **fields))

    def login(self, pwd='secret'):
        self.open('AdminLogin.aspx')
        return self.post(txt_id='admin', txt_pwd=pwd, btn_login='LOGIN')

    def shown(self):
        return re.findall(r'<(?:span|a) id="FormView_show_details_\w+"[^>]*>([^<]*)', self.page)


@pytest.fixture(scope='session')
def site(tmp_path_factory):
    path = str(tmp_path_factory.mktemp('db') / 'WRLJOB.db')
    proc = subprocess.Popen([os.path.join(ROOT, 'start.sh')], env=dict(os.environ, DB=path))
    try:
        for _ in range(120):
            try:
                urllib.request.urlopen(BASE + 'AdminLogin.aspx')
                break
            except OSError:
                time.sleep(1)
        yield path
    finally:
        proc.terminate()
        proc.wait()


@pytest.fixture
def db(site):
    con = sqlite3.connect(site, isolation_level=None)
    con.execute('delete from JobClgReg')
    con.execute('delete from JobAdmin')
    con.execute("insert into JobAdmin values ('admin', 'secret')")
    con.executemany('insert into JobClgReg values (?,?,?,?,?,?,?,?,?,?)', WAITING)
    yield con
    con.close()


def test_college_list_needs_login(db):
    b = Browser()
    b.open('ViewClgDetails.aspx')
    assert b.url == 'AdminLogin.aspx'


def test_login_checks_password(db):
    b = Browser()
    assert 'Wrong Admin ID Or Password' in b.login('wrong')
    b.open('ViewClgDetails.aspx')
    assert b.url == 'AdminLogin.aspx'
    b.login()
    assert b.url == 'ViewClgDetails.aspx' and 'Alpha' in b.page


def test_waiting_college_shown_encoded(db):
    db.execute("update JobClgReg set ClgActiveStatus=0 where ClgID='C2'")
    b = Browser()
    b.login()
    assert b.shown() == ['Alpha &lt;College&gt;', 'C1', '1 Main Rd', 'North', 'Kerala', 'Kochi',
                         'alpha.example.org', 'a@alpha.org', '111', 'ACTIVATE']
    assert 'Page$2' not in b.page


def test_no_college_waiting(db):
    db.execute('update JobClgReg set ClgActiveStatus=0')
    assert 'Not College Found For Activation' in Browser().login()


def test_database_error_shown(db):
    db.execute('alter table JobClgReg rename to JobClgRegOld')
    try:
        assert 'no such table: JobClgReg' in Browser().login()
    finally:
        db.execute('alter table JobClgRegOld rename to JobClgReg')


def test_pager_shows_second_college(db):
    b = Browser()
    b.login()
    b.post('FormView_show_details', 'Page$2')
    assert b.shown()[:2] == ['Beta College', 'C2']


def test_activate(db):
    b = Browser()
    b.login()
    assert 'Activated Successfully' in b.post('FormView_show_details$lnkActivate')
    assert db.execute("select ClgID from JobClgReg where ClgActiveStatus=0").fetchall() == [('C1',)]


def test_activate_missing_college(db):
    b = Browser()
    b.login()
    db.execute("delete from JobClgReg where ClgID='C1'")
    assert 'There Are Some Error In Activation' in b.post('FormView_show_details$lnkActivate')


def test_web_site_link_opens(db):
    b = Browser()
    b.login()
    assert "window.open('//alpha.example.org')" in b.post('FormView_show_details$lnk_website')
