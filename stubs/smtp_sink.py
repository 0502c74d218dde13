# SMTP sink on 127.0.0.1:25 standing in for the mail server: stores each mail it gets, as sent,
# in its own file /tmp/autofill-mail/<time>.eml (nothing is delivered).
import os, threading, time
from aiosmtpd.controller import Controller

DIR = "/tmp/autofill-mail"


class Sink:
    async def handle_DATA(self, server, session, envelope):
        os.makedirs(DIR, exist_ok=True)
        with open(os.path.join(DIR, "%d.eml" % time.time_ns()), "wb") as f:
            f.write(envelope.original_content or envelope.content)
        return "250 OK"


Controller(Sink(), hostname="127.0.0.1", port=25).start()
threading.Event().wait()
