<%@ Control Language="C#" %>
<h2>Online Job Portal</h2>
