<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AdminLogin.aspx.cs" Inherits="AdminLogin" %>

<%@ Register Src="~/control/Footer.ascx" TagName="Footer" TagPrefix="uc2" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>||--Administrator Login--</title>
</head>
<body style="margin-top:0; margin-bottom:0;">
    <form id="form1" runat="server">
    <div align="center">
        <table>
            <tr>
                <td>Admin ID</td>
                <td><asp:TextBox ID="txt_id" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td>Password</td>
                <td><asp:TextBox ID="txt_pwd" runat="server" TextMode="Password"></asp:TextBox></td>
            </tr>
            <tr>
                <td colspan="2"><asp:Button ID="btn_login" runat="server" Text="LOGIN" OnClick="btn_login_Click" /></td>
            </tr>
            <tr>
                <td colspan="2">
        <asp:Label ID="lbl_msg" runat="server" BackColor="OldLace" BorderColor="#C00000" BorderStyle="Solid"
            BorderWidth="1px" CssClass="red_text" Visible="False"></asp:Label>
                </td>
            </tr>
        </table>
        <uc2:Footer ID="Footer1" runat="server" />
    </div>
    </form>
</body>
</html>
