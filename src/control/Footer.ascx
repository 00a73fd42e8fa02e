<%@ Control Language="C#" %>
<p>Online Job Portal</p>
