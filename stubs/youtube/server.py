#!/usr/bin/env python3
"""Stand-in for the YouTube servers that YouTubeSearch calls (the REST API at /api2_rest, the watch
pages and /get_video), which can't be reached from here. Its videos come from videos.xml beside it.
It also takes absolute-form request targets, so it can stand as the HTTP proxy that
YouTubeSearch.Proxy names. Usage: server.py [port] (default 80), bound to 127.0.0.1."""
import hashlib
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

# The order in which YouTubeSearch reads a video's children.
FIELDS = ["author", "id", "title", "length_seconds", "rating_avg", "rating_count", "description",
          "view_count", "upload_time", "comment_count", "tags", "thumbnail_url", "url"]
DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "videos.xml")
VIDEOS = {video.findtext("id"): video for video in ET.parse(DATA).getroot()}


def token(video_id):
    return hashlib.sha1(video_id.encode()).hexdigest()[:16]


def video_element(name, video):
    video_id = video.findtext("id")
    derived = {"comment_count": str(len(video.findall("comment"))),
               "thumbnail_url": "http://img.youtube.com/vi/%s/default.jpg" % video_id,
               "url": "http://www.youtube.com/watch?v=" + video_id}
    element = ET.Element(name)
    for field in FIELDS:
        ET.SubElement(element, field).text = derived.get(field, video.findtext(field))
    return element


def fail(code, description):
    response = ET.Element("ut_response", status="fail")
    error = ET.SubElement(response, "error")
    ET.SubElement(error, "code").text = code
    ET.SubElement(error, "description").text = description
    return response


def api(query):
    video = VIDEOS.get(query.get("video_id"))
    if not query.get("dev_id"):
        return fail("8", "Bad or missing dev_id.")
    response = ET.Element("ut_response", status="ok")
    if query.get("method") == "youtube.videos.list_by_tag":
        matches = [v for v in VIDEOS.values() if query.get("tag") in v.findtext("tags").split()]
        per_page = int(query.get("per_page", "20"))
        start = (int(query.get("page", "1")) - 1) * per_page
        video_list = ET.SubElement(response, "video_list")
        ET.SubElement(video_list, "total").text = str(len(matches))
        for match in matches[start:start + per_page]:
            video_list.append(video_element("video", match))
    elif query.get("method") == "youtube.videos.get_details" and video is not None:
        details = video_element("video_details", video)
        ET.SubElement(details, "comment_list").extend(video.findall("comment"))
        response.append(details)
    else:
        return fail("100", "No such method or video.")
    return response


class Handler(BaseHTTPRequestHandler):
    # Like a real server it keeps a connection open when asked, until it has idled for the timeout.
    protocol_version = "HTTP/1.1"
    timeout = 10

    def do_GET(self):
        target = urlsplit(self.path)
        query = {key: values[0] for key, values in parse_qs(target.query).items()}
        video_id = query.get("v", query.get("video_id"))
        if target.path == "/api2_rest":
            self.reply(200, ET.tostring(api(query), encoding="utf-8"), "text/xml")
        elif target.path == "/watch_video" and video_id in VIDEOS:
            page = "<html><body>\r\n<p>player arguments:</p>\r\nvideo_id=%s&l=%s&t=%s\r\n</body></html>\r\n" % (
                video_id, VIDEOS[video_id].findtext("length_seconds"), token(video_id))
            self.reply(200, page.encode(), "text/html")
        elif target.path == "/get_video" and video_id in VIDEOS and query.get("t") == token(video_id):
            self.reply(303, b"", location="http://www.youtube.com/videos/%s.flv" % video_id)
        else:
            self.reply(404, b"Not found\r\n")

    def reply(self, status, body, content_type="text/plain", location=None):
        self.send_response(status)
        if location:
            self.send_header("Location", location)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 80
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
