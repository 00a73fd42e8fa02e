<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" enableViewStateMac="true" CodeFile="EmailOnJobUpload.aspx.cs" Inherits="EmailOnJobUpload" %>

<%@ Register Src="~/control/Footer.ascx" TagName="Footer" TagPrefix="uc2" %>

<%@ Register Src="~/control/Header.ascx" TagName="Header" TagPrefix="uc1" %>

<%@ Register Assembly="Microsoft.Web.Atlas" Namespace="Microsoft.Web.UI" TagPrefix="atlas" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "https://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Current Jobs</title><link href="style/style.css" type="text/css" rel="stylesheet" /><link href="style/style1.css" type="text/css" rel="stylesheet" /><link href="style/style2.css" type="text/css" rel="stylesheet" /><link rel="shortcut icon" href="image/OnlineJob.ico" />
<script type="text/javascript">
    function SelectKeySkill() {
        var drCat = document.getElementById("drCat");
        document.getElementById("DropDownList1").disabled = drCat.options[drCat.selectedIndex].text != "IT - Software / Telecommunication";
        return true;
    }
    function searchome() {
        if (document.getElementById("drCat").selectedIndex == 0) {
            alert("Please select a category.");
            return false;
        }
        return true;
    }
</script>
</head>
<body style=" margin-top:0">
    <form id="form1" runat="server">
    <div align="center">
        <atlas:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="true" />
        <uc1:Header ID="Header1" runat="server" />
    
    <table align=center style="width: 591px" cellspacing="0" cellpadding="0" border="0" background="#f0f8ff">
            <tr>
                <td align=center style="text-align: center; width: 784px;">
                    <atlas:UpdatePanel ID="UpdatePanel1" runat="server" Mode="Conditional">
                        <ContentTemplate>
                            <table class="font1">
                                <tr>
                                    <td>
                                        <asp:Label ID="Label1" Font-Size="10pt" ForeColor="Maroon" Text="Select Category"
                                            CssClass="fieldname" meta:resourcekey="Label1Resource1"></asp:Label></td>
                                    <td>
                                        <asp:DropDownList ID="drCat" runat="server" Width="154px" 
                                            DataTextField="A" DataValueField="A"  ForeColor="Navy" 
                                            BackColor="AliceBlue" CssClass="fieldname" 
                                            Font-Size="8pt">
                                        </asp:DropDownList>
                                    </td>
                                    <td>
                                        <asp:Label ID="Label3" Font-Size="10pt" ForeColor="Maroon" Text="Select Skill:"
                                            CssClass="fieldname" meta:resourcekey="Label3Resource1"></asp:Label></td>
                                    <td>
                                        <asp:DropDownList ID="DropDownList1" runat="server" 
                                            BackColor="AliceBlue" ForeColor="Navy" 
                                            Width="140px" CssClass="fieldname" Font-Size="8pt">
                                            <asp:ListItem Value="0">Select Your Skill</asp:ListItem>
                                            <asp:ListItem Value="1">C/C++</asp:ListItem>
                                            <asp:ListItem Value="2">Unix/Linux</asp:ListItem>
                                            <asp:ListItem Value="3">Shell Programming</asp:ListItem>
                                            <asp:ListItem Value="4">Networking</asp:ListItem>
                                            <asp:ListItem Value="5">JSP/Servlet</asp:ListItem>
                                            <asp:ListItem Value="6">HTML/DHTML</asp:ListItem>
                                            <asp:ListItem Value="7">ASP.NET</asp:ListItem>
                                            <asp:ListItem Value="8">ASP</asp:ListItem>
                                            <asp:ListItem Value="9">XML</asp:ListItem>
                                            <asp:ListItem Value="10">VB</asp:ListItem>
                                            <asp:ListItem Value="11">C#</asp:ListItem>
                                            <asp:ListItem Value="12">PHP-MySql</asp:ListItem>
                                            <asp:ListItem Value="13">VB.NET</asp:ListItem>
                                            <asp:ListItem Value="14">JDBC</asp:ListItem>
                                            <asp:ListItem Value="15">Oracle</asp:ListItem>
                                            <asp:ListItem Value="16">Microsoft Sql Server</asp:ListItem>
                                            <asp:ListItem Value="17">RMI</asp:ListItem>
                                            <asp:ListItem Value="J2EE">J2EE</asp:ListItem>
                                            <asp:ListItem Value="19">Core Java</asp:ListItem>
                                            <asp:ListItem Value="20">Mainframe</asp:ListItem>
                                            <asp:ListItem Value="21">COBOL</asp:ListItem>
                                        </asp:DropDownList>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        <asp:Label ID="Label4" Font-Size="10pt" ForeColor="Maroon" Text="Experience:"
                                            CssClass="fieldname" meta:resourcekey="Label4Resource1"></asp:Label></td>
                                    <td>
                                        <asp:DropDownList ID="drExperience" runat="server" 
                                            ForeColor="Navy" Width="108px" 
                                            BackColor="AliceBlue" CssClass="fieldname" 
                                            Font-Size="8pt">
                                            <asp:ListItem Text="Select Experience"></asp:ListItem>
                                            <asp:ListItem Text="Fresher"></asp:ListItem>
                                            <asp:ListItem Value="1" Text="Above 1Yr"></asp:ListItem>
                                            <asp:ListItem Value="2" Text="Above 2Yr"></asp:ListItem>
                                            <asp:ListItem Value="3" Text="Above 3Yr"></asp:ListItem>
                                            <asp:ListItem Value="4" Text="Above 4Yr"></asp:ListItem>
                                            <asp:ListItem Value="5" Text="Above 5Yr"></asp:ListItem>
                                            <asp:ListItem Value="6" Text="Above 6Yr"></asp:ListItem>
                                            <asp:ListItem Value="7" Text="Above 7Yr"></asp:ListItem>
                                            <asp:ListItem Value="8" Text="Above 8Yr"></asp:ListItem>
                                            <asp:ListItem Value="9" Text="Above 9Yr"></asp:ListItem>
                                            <asp:ListItem Value="10" Text="Above 10Yr"></asp:ListItem>
                                            <asp:ListItem Value="11" Text="above 11Yr"></asp:ListItem>
                                            <asp:ListItem Value="12" Text="Above 12Yr"></asp:ListItem>
                                            <asp:ListItem Value="13" Text="Above 13Yr"></asp:ListItem>
                                            <asp:ListItem Value="14" Text="Above 14Yr"></asp:ListItem>
                                            <asp:ListItem Value="15" Text="Above 15Yr"></asp:ListItem>
                                        </asp:DropDownList>
                                    </td>
                                    <td>
                                        <asp:Label ID="Label5" Font-Size="10pt" ForeColor="Maroon" Text="Location:"
                                            CssClass="fieldname" meta:resourcekey="Label5Resource1"></asp:Label></td>
                                    <td>
                                        <asp:DropDownList ID="DropDownList3" runat="server" BackColor="AliceBlue" DataTextField="Country"
                                            ForeColor="Navy" Width="178px" CssClass="fieldname" 
                                            Font-Size="8pt">
                                        </asp:DropDownList></td>
                                    <td style="width: 100px;">
                                        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/image/search.gif" OnClick="ImageButton1_Click"
                                            ToolTip="Search Jobs" Width="20px" Height="3px" /></td>
                                </tr>
                            </table>
<asp:DataList ID="DataList1" ForeColor="#333333" runat="server" RepeatColumns="3" Width="836px" OnItemCommand="CompanyJobDetails" CellPadding="0" RepeatDirection="Horizontal">
                                <FooterStyle BackColor="#507CD1" Font-Bold="True" ForeColor="White" />
                                <SelectedItemStyle BackColor="#D1DDF1" Font-Bold="True" ForeColor="#333333" />
                                <ItemTemplate>
                                <asp:Label ID="Label3" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Maroon" Text="Job ID:" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"></asp:Label><asp:Label ID="lblJobID" runat="server" Font-Bold="True"
                                        Font-Size="10pt" ForeColor="Black" CssClass="fieldname" 
                                        Text='<%#Eval("JobID")%>'></asp:Label>
        <br />
        <asp:Label ID="lblJobProf" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Maroon" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa" Text="Profession:"></asp:Label><asp:Label ID="lblProf" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Black" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"
                                        Text='<%#Eval("JobProf")%>'></asp:Label><br />
                                <asp:Label ID="Label4" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Maroon" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"
                                        Text="Experience:"></asp:Label><asp:Label ID="lblJobExp" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Black" Font-Italic="False" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"
                                        Text='<%#Eval("JobExp")%>'></asp:Label>
                                <br />
                                <asp:Label ID="Label5" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Maroon" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"
                                        Text="Location:"></asp:Label><asp:Label ID="lblJobLoc" runat="server" Font-Bold="False"
                                        Font-Size="10pt" ForeColor="Black" CssClass="fieldname" 
                                        Font-Names="Estrangelo Edessa"
                                        Text='<%#Eval("JobLoc")%>'></asp:Label><br />
    <asp:Label ID="Label2" runat="server" CssClass="fieldname" 
                                        Font-Size="10pt" ForeColor="Maroon" Text="Last Date Of Apply"></asp:Label>
    <asp:Label ID="lblLastDate" runat="server" 
                                        CssClass="fieldname" Font-Size="10pt" 
                                        Text='<%#Eval("LastDateOfApply")%>'></asp:Label><br  />
                                <asp:LinkButton ID="LinkButton1" runat="server"
                                        Font-Bold="False" CssClass="font" Font-Underline="True">Click Here For Details</asp:LinkButton>&nbsp;
                                <br />
                                <br  />
                            
</ItemTemplate>
                                <HeaderTemplate>
        <span style="color: #000099; font-family: Copperplate Gothic Bold; text-decoration: underline">
            <span style="font-size: 10pt; font-family: Arial">
            </span>
        </span>
    </HeaderTemplate>
                                <SeparatorStyle BackColor="Gainsboro" ForeColor="Transparent" 
                                    HorizontalAlign="Center" VerticalAlign="Middle" />
                                <HeaderStyle Font-Bold="True" ForeColor="White" BackColor="AliceBlue"/>
                                <SeparatorTemplate>
                                <strong><span style="color: #ff0000"></span></strong>
                            
</SeparatorTemplate>
                                <AlternatingItemStyle BackColor="White" />
                                <FooterTemplate>
                                <span style="text-decoration: underline"></span>
                            
</FooterTemplate>
                                <ItemStyle HorizontalAlign="Center" BackColor="#EFF3FB" 
                                    VerticalAlign="Middle" />
                            </asp:DataList>
                            
    <table align="center" cellpadding="0" cellspacing="0" style="width: 836px">
        <tr>
            <td align=left style="text-align: center;">
                        <asp:LinkButton ID="btnPrevious" runat="server" OnClick="btnPrevious_Click" Font-Bold="False"
                                CssClass="font1"><< Previous</asp:LinkButton>
                &nbsp; &nbsp; &nbsp;<asp:LinkButton ID="btnShowAll" runat="server" CssClass="font1" Font-Bold="False"
                                OnClick="btnShowAll_Click" Visible="False">Show All</asp:LinkButton>
                &nbsp; &nbsp; 
                <asp:LinkButton ID="btnNext" runat="server" OnClick="btnNext_Click" Font-Bold="False"
                                CssClass="font1">Next >></asp:LinkButton>
                    <asp:Label ID="lblMsg" runat="server" Font-Bold="False" ForeColor="Red" 
                Visible="False" Width="761px" CssClass="fieldname"></asp:Label></td>
        </tr>
    </table>
                        </ContentTemplate>
                    </atlas:UpdatePanel>                   
                    </td>
            </tr>
        </table>
        </div>
        <uc2:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
