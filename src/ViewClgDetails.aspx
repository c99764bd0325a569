<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ViewClgDetails.aspx.cs" Inherits="ViewClgDetails" EnableViewStateMac="false" %>

<%@ Register Src="~/control/Header_Admin.ascx" TagName="Header_Admin" TagPrefix="uc1" %>
<%@ Register Src="~/control/Footer.ascx" TagName="Footer" TagPrefix="uc2" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>||--College Details--</title>
      <script language="javascript" src="jsclass/worldjobreg.js" type="text/javascript"></script>  
    <script language="javascript" src="jsclass/candirej.js" type="text/javascript"></script>
    <link href="style/style.css" type="text/css" rel="stylesheet" />
    <link href="style/style1.css" type="text/css" rel="stylesheet" />
    <link href="style/style2.css" type="text/css" rel="stylesheet" />
    <link href="style/stylefont.css" type="text/css" rel="stylesheet" />
    <link rel="shortcut icon" href="image/OnlineJob.ico" />
    <link href="style/Glossy Accordion Menu.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/Glossy Accordion Menu.css" rel="stylesheet" type="text/css" />
</head>
<body style="margin-top:0; margin-bottom:0;">
    <form id="form1" runat="server">
    <div align="center">
        <uc1:Header_Admin ID="Header_Admin1" runat="server" />
        <table>
                            <tr>
                                <td>
        <asp:FormView ID="FormView_show_details" runat="server" AllowPaging="True"
            OnPageIndexChanging="FormView_show_details_PageIndexChanging" OnItemCommand="Activate">
            <ItemTemplate>
                            <div>
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lbl_nm" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgName"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_ID" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgID"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_clg_add" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgAdd"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_location" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Clglocation"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_state" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgState"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_city" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgCity"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:LinkButton ID="lnk_website" runat="server" Font-Underline="False" CssClass="font" CommandName="clgWebSite" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgWeb"))) %>'></asp:LinkButton></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_email" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgEmail"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lbl_phone" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ClgPhone"))) %>'></asp:Label></td>
                                    </tr>
                                    <tr>
                                        <td><asp:LinkButton ID="lnkActivate" runat="server" CommandName="activate" Font-Underline="False">ACTIVATE</asp:LinkButton></td>
                                    </tr>
                                </table>
                            </div>
                        </ItemTemplate>
        </asp:FormView>
                                </td>
                            </tr>
                            <tr>
                                <td>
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
