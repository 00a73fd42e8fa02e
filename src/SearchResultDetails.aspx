<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SearchResultDetails.aspx.cs" Inherits="SearchResultDetails" %>

<%@ Register Src="~/control/Footer.ascx" TagName="Footer" TagPrefix="uc2" %>

<%@ Register Src="~/control/Header.ascx" TagName="Header" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "https://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Job Details</title></head>
<body style=" margin-top:0">
    <form id="form1" runat="server">
    <div align="center">
        <uc1:Header ID="Header1" runat="server" />
        <asp:DetailsView ID="dvJobDetails" runat="server" ForeColor="#333333" />
        <asp:Label ID="lblMsg" runat="server" ForeColor="Red" Visible="False" CssClass="fieldname"></asp:Label>
    </div>
        <uc2:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
